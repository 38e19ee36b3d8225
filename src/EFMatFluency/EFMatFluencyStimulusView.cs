/*
 * Presents an arithmetic problem and records when its presentation finished. PreparePresent reuses
 * one equation subview but rebinds its elements each time and gives it a fresh config with the
 * current item. DoPresent shows the container and presents the equation. The completion callback
 * hides the equation, stores Epoch.Time as the presentation time and calls PresentDone. The
 * equation then stays hidden until ShowElement("stim") makes it visible; HideElement("stim") hides
 * it again.
 */
using TaskPattern;
using CoreSequence;
using BGC.Utility;

using UnityEngine;


namespace EFMatFluency
{
    public class EFMatFluencyStimulusView : GeneralTaskView, ITaskStimulusTimesSource
    {
        private EFMatFluencyStimulusViewElements _elements { get { return Elements as EFMatFluencyStimulusViewElements; } }
        private EFMatFluencyStimulusViewConfig _config { get { return Config as EFMatFluencyStimulusViewConfig; } }

        EFMatFluencyStimulusEquationView _equationView;

        /// <summary>
        /// Reported through GetPresentationTime; it stays 0 until the first presentation completes.
        /// </summary>
        double _presentationTime;

        public double GetPresentationTime()
        {
            return _presentationTime;
        }

        protected override void PreparePresent()
        {
            CreateSubviews();
        }

        void CreateSubviews()
        {
            // The view is created once, but the config is rebuilt each time so a new itemConfig
            // reaches ShowValues on the next presentation.
            if (_equationView == null) _equationView = new EFMatFluencyStimulusEquationView();
            _equationView.SetElements(_elements.equationViewElements);
            _equationView.SetConfig(new EFMatFluencyStimulusEquationViewConfig(){itemConfig = _config.itemConfig});
        }

        protected override bool DoPresent()
        {
            Debug.Log("[EFMatFluencyStimulusView] DoPresent\n");
            Debug.Log(string.Format("num1: {0}, num2: {1}, operation: {2}\n", _config.itemConfig.num1, _config.itemConfig.num2, _config.itemConfig.operation));

            _elements.container.gameObject.SetActive(true);
            _equationView.Present(PresentEquationDone);

            return true;
        }

        private void PresentEquationDone(ITaskView sender)
        {
            Debug.Log("[EFMatFluencyStimulusView] PresentEquationDone\n");

            SetSubviewVisible(false);
            _presentationTime = Epoch.Time;
            PresentDone();
        }

        protected override bool DoDismiss()
        {
            Debug.Log("[EFMatFluencyStimulusView] DoDismiss\n");

            _equationView.Dismiss(null);
            
            _elements.container.gameObject.SetActive(false);

            return false;
        }

        protected void SetSubviewVisible(bool visible)
        {
            _equationView.SetVisible(visible);
        }

        override public void ShowElement(string key, object content = null)
        {
            if (key == "stim")
            {
                SetSubviewVisible(true);
            }
        }

        override public void HideElement(string key)
        {
            if (key == "stim")
            {
                SetSubviewVisible(false);
            }
        }
    }
}
