using UnityEngine;

namespace ActivityUx
{
    /// <summary>
    /// The view of an activity, or a part of one: set up with its properties, then shown (TransIn)
    /// with its listeners on, and hidden (TransOut). A view tells its activity what the user did
    /// through the activity's delegate interface.
    /// </summary>
    public class ActivityPresentation : MonoBehaviour
    {
        [SerializeField] private ActivityPresentationElements elements;

        private IActivityPresentationProperties presentationProperties;

        /// <summary>
        /// The activity this is the presentation of; null for a sub-view.
        /// </summary>
        internal Activity activity;

        public virtual void Setup(IActivityPresentationProperties presentationProperties)
        {
            this.presentationProperties = presentationProperties;
        }

        public void TransIn(ITransitionProperties properties)
        {
            gameObject.SetActive(true);
            AddListeners();
            DoTransIn(properties);
        }

        public void TransOut(ITransitionProperties properties)
        {
            RemoveListeners();
            DoTransOut(properties);
        }

        protected virtual void DoTransIn(ITransitionProperties properties) => TransInDone();

        protected virtual void DoTransOut(ITransitionProperties properties) => TransOutDone();

        protected void TransInDone()
        {
        }

        /// <summary>
        /// The presentation is hidden once it has moved out.
        /// </summary>
        protected void TransOutDone()
        {
            gameObject.SetActive(false);
        }

        protected virtual void AddListeners()
        {
        }

        protected virtual void RemoveListeners()
        {
        }

        protected T PresentationProperties<T>() where T : class, IActivityPresentationProperties => presentationProperties as T;

        protected T Elements<T>() where T : ActivityPresentationElements => elements as T;

        /// <summary>
        /// The activity as its delegate interface; null when it is none (or there is no activity).
        /// </summary>
        protected T ActivityDelegate<T>() where T : class => activity as T;
    }
}
