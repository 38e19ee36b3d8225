/*
 * Base view for an activity. A caller supplies config and elements through the setters, then calls
 * Present. Present runs the PreparePresent hook, wires the default button, activates the container
 * and runs DoPresent. Taps on that button reach DefaultTapHandler with the view and an index.
 * Dismiss clears the handler and the listeners before its own hook, and TransIn and TransOut are
 * awaitable transitions that subclasses can replace. Present and Dismiss are not virtual, so
 * subclasses change behaviour through the protected hooks.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace CoreTP
{
    public class CoreTroActivityView : ICoreTroActivityView, ICoreDefaultTapHandler
    {
        // *******************************
        // *******************************
        // PROPERTIES

        public ICoreTroActivityViewConfig Config { get; protected set; }

        public ICoreTroActivityViewElements Elements { get; protected set; }



         // *******************************
        // *******************************
        // DEFAULT HANDLING
        public System.Action<object, int> DefaultTapHandler { get; protected set; }

        /// <summary>
        /// Forwards the tap to the handler with this view as sender, and does nothing when no
        /// handler is set. The default button always passes index 0.
        /// </summary>
        public virtual void DefaultTap(int index)
        {
            DefaultTapHandler?.Invoke(this, index);
        }

        public void SetDefaultTapHandler(Action<object, int> tapHandler)
        {
            DefaultTapHandler = tapHandler;
        }

        // *******************************
        // *******************************
        // LOGIC

        #region LOGIC

        public void Present()
        {
            // implement in child class as needed
            PreparePresent();

            // set up default tap handler
            AddListeners();

            // set the object active
            Elements.Container.gameObject.SetActive(true);

            // present
            DoPresent();
        }

        /// <summary>
        /// Runs first in Present, before listeners are attached and before the container is active.
        /// Present reads Elements.Container, so SetElements must have supplied elements with a
        /// container beforehand.
        /// </summary>
        protected virtual void PreparePresent() { }

        /// <summary>
        /// Runs last in Present, after the container has been activated.
        /// </summary>
        protected virtual void DoPresent() { }

        /// <summary>
        /// Does not deactivate the container. The handler is cleared first, so a tap that still
        /// reaches DefaultTap invokes nothing.
        /// </summary>
        public void Dismiss()
        {
            // unset
            DefaultTapHandler = null;

            // remove
            RemoveListeners();

            // call child process
            DoDismiss();
        }

        protected virtual void DoDismiss() { }

        /// <summary>
        /// Waits 0.33 seconds and then reports false; TransOut reports false at once.
        /// </summary>
        public virtual async UniTask<bool> TransIn(ICoreTroTransitionProperties transitionProperties)
        {
            float t = 0.33f;
            await UniTask.Delay(TimeSpan.FromSeconds(t));
            return false;
        }

        public virtual async UniTask<bool> TransOut(ICoreTroTransitionProperties transitionProperties)
        {
            return false;
        }

        protected virtual void AddListeners()
        {
            // Removing first keeps repeated Present calls from stacking duplicate click listeners.
            RemoveListeners();
            DefaultButton()?.onClick.AddListener(() => DefaultTap(0));
        }

        protected virtual void RemoveListeners()
        {
            // Clears every runtime listener on the button, including ones added elsewhere. Nothing
            // happens when Elements offers no tap element or that element has no Button component.
            DefaultButton()?.onClick.RemoveAllListeners();
        }

        #endregion

        // *******************************
        // *******************************
        // PRIVATE

        #region PRIVATE

        private Button DefaultButton()
        {
            // Cast Elements as ICoreDefaultTapElementSource, if possible
            var defaultTapElementSource = Elements as ICoreDefaultTapElementSource;

            // Return null if it's not of that interface type
            if (defaultTapElementSource == null) return null;

            // Return null if the element source provides no element
            if (defaultTapElementSource.DefaultTapElement == null) return null;

            // Return the button component from the source element
            return defaultTapElementSource.DefaultTapElement.gameObject.GetComponent<Button>();
        }

        #endregion

        // *******************************
        // *******************************
        // CONSTRUCTOR 

        #region CONSTRUCTOR

        

        public virtual ICoreTroActivityView SetConfig(ICoreTroActivityViewConfig activityViewConfig)
        {
            // Both setters return this view, so calls can be chained.
            Config = activityViewConfig;
            return this;
        }

        public ICoreTroActivityView SetElements(ICoreTroActivityViewElements activityViewElements)
        {
            Elements = activityViewElements;
            return this;
        }

        #endregion
    }
}
