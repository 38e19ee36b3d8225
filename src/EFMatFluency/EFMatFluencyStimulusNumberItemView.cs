/*
 * Wraps one equation item: it reads and writes the item's text label and shows or hides it by
 * toggling the container's GameObject. The transform property exposes that container transform.
 */
using TaskPattern;
using CoreSequence;
using BGC.Utility;

using UnityEngine;


namespace EFMatFluency
{  
    public class EFMatFluencyStimulusNumberItemView : GeneralTaskView
    {
        public Transform transform 
        {
            get { return _elements.container; }
        }

        private EFMatFluencyStimulusNumberItemViewElements _elements { get { return Elements as EFMatFluencyStimulusNumberItemViewElements; } }
        private EFMatFluencyStimulusNumberItemViewConfig _config { get { return Config as EFMatFluencyStimulusNumberItemViewConfig; } }
        
        public void SetLabelText(string label)
        {
            _elements.label.text = label;
        }

        public string GetLabelText()
        {
            return _elements.label.text;
        }

        public void Show()
        {
            _elements.container.gameObject.SetActive(true);
        }

        public void Hide()
        {
            _elements.container.gameObject.SetActive(false);
        }
    }
}
