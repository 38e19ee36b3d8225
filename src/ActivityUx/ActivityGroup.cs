using System.Collections.Generic;
using UnityEngine;

namespace ActivityUx
{
    /// <summary>
    /// The child activities of a host activity, known by their ids; the host begins one with its
    /// properties and hears of it through its onFinished.
    /// </summary>
    public class ActivityGroup : MonoBehaviour
    {
        [SerializeField] private List<Activity> activities = new List<Activity>();

        /// <summary>
        /// The group's activity with that id; null when it has none.
        /// </summary>
        public Activity ActivityWithId(string activityId) => activities.Find(a => a != null && a.ActivityId == activityId);

        public void BeginActivity(Activity activity, IActivityProperties properties)
        {
            activity.Begin(properties, this, null);
        }
    }
}
