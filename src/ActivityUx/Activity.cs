using System;
using UnityEngine;

namespace ActivityUx
{
    /// <summary>
    /// A screen's controller. Begin sets it up with its properties (Init), shows its presentation
    /// and starts it (StartActivity). It ends with a result: a caller that began it with a callback
    /// is called back; one begun by a group raises onFinished (Finish), and the host then ends it
    /// (End), which hides its presentation.
    /// </summary>
    public class Activity : MonoBehaviour
    {
        [SerializeField] private string activityId;
        [SerializeField] protected ActivityGroup activityGroup;
        [SerializeField] private ActivityPresentation presentation;

        /// <summary>
        /// Raised by Finish, with this activity.
        /// </summary>
        public Action<Activity> onFinished;

        protected IActivityProperties activityProperties;
        protected Action<IActivityResult> _activityDone;
        public IActivityResult _activityResult;

        public string ActivityId => activityId;

        /// <summary>
        /// Begins the activity; group is the group that begins it (null for a caller), activityDone
        /// the caller's callback.
        /// </summary>
        public void Begin(IActivityProperties properties, ActivityGroup group, Action<IActivityResult> activityDone)
        {
            _activityDone = activityDone;
            _activityResult = null;
            gameObject.SetActive(true);
            Init(properties);
            if (presentation != null)
            {
                presentation.activity = this;
                presentation.gameObject.SetActive(true);
                presentation.Setup(properties as IActivityPresentationProperties);
                presentation.TransIn(null);
            }
            StartActivity();
        }

        public virtual void Init(IActivityProperties properties)
        {
            activityProperties = properties;
        }

        protected virtual void StartActivity()
        {
        }

        protected void Finish()
        {
            onFinished?.Invoke(this);
        }

        public void End()
        {
            if (presentation != null)
            {
                presentation.TransOut(null);
            }
        }
    }
}
