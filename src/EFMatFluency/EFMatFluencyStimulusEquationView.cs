/*
 * Displays an equation as four text items: left number, operator, right number and an equals sign.
 * PreparePresent creates each item view once, bound to its scene element. DoPresent shows the
 * container and writes num1, the operation string and num2 from the item config into the first
 * three labels. SetVisible only toggles the container, so the values written on presentation stay
 * in place while hidden.
 */
using TaskPattern;
using CoreSequence;
using BGC.Utility;

using UnityEngine;

namespace EFMatFluency
{
    public class EFMatFluencyStimulusEquationView : GeneralTaskView
    {
        private EFMatFluencyStimulusEquationViewElements _elements { get { return Elements as EFMatFluencyStimulusEquationViewElements; } }
        private EFMatFluencyStimulusEquationViewConfig _config { get { return Config as EFMatFluencyStimulusEquationViewConfig; } }

        EFMatFluencyStimulusNumberItemView _numberLeftView;
        EFMatFluencyStimulusNumberItemView _operationView;
        EFMatFluencyStimulusNumberItemView _numberRightView;
        EFMatFluencyStimulusNumberItemView _equalsView;

        protected override void PreparePresent()
        {
            CreateSubviews();
        }

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowValues();

            return false;
        }

        private void ShowValues()
        {
            // For num1 = 7, operation "+" and num2 = 5, the labels read "7", "+" and "5"; the
            // equals label is not written here.
            _numberLeftView.SetLabelText(_config.itemConfig.num1.ToString());
            _operationView.SetLabelText(_config.itemConfig.operation);
            _numberRightView.SetLabelText(_config.itemConfig.num2.ToString());
        }

        void CreateSubviews()
        {
            // The null checks make creation happen once, so the element bindings from the first
            // PreparePresent are kept.
            if (_numberLeftView == null)
                _numberLeftView = CreateNumberView(0, "", _elements.numberLeft);
            
            if (_operationView == null)
                _operationView = CreateNumberView(1, "", _elements.operatorSymbol);
            
            if (_numberRightView == null)
                _numberRightView = CreateNumberView(2, "", _elements.numberRight);

            if (_equalsView == null)
                _equalsView = CreateNumberView(3, "=", _elements.equalsSymbol);
        }

        EFMatFluencyStimulusNumberItemView CreateNumberView(int sequenceIndex, string labelText, EFMatFluencyStimulusNumberItemViewElements viewElements)
        {
            EFMatFluencyStimulusNumberItemView view = new EFMatFluencyStimulusNumberItemView();
            view.SetElements(viewElements);
            view.SetConfig(new EFMatFluencyStimulusNumberItemViewConfig()
            {
                sequenceIndex = sequenceIndex,
                labelText = labelText
            });
            return view;
        }
        public void SetVisible(bool visible) 
        {
            _elements.container.gameObject.SetActive(visible);
        }
    }
}
