/*
 * Builds one response item view per supplied button element and drives them as a group.
 * PreparePresent must run first, because it creates the view list that Present, Dismiss and
 * ShowEnabledStatus iterate; that list is built only once. Present numbers each button by its list
 * position and activates it. Dismiss hides every button. PresentTrialFeedback calls its callback
 * straight away.
 */
using System;
using System.Collections.Generic;


namespace EFMatFluency
{
    public class EFMatFluencyResponseItemPresenter
    {
        public EFMatFluencyItemConfig itemConfig;
        public List<EFMatFluencyResponseItemViewElements> buttons;

        List<EFMatFluencyResponseItemView> _buttonViews;
        
        System.Action _feedbackDone;

        public void PreparePresent()
        {
            CreateSubviews();
        }

        public void Present()
        {
            PresentSubviews();
        }

        public void Dismiss()
        {
            foreach (EFMatFluencyResponseItemView buttonView in _buttonViews)
            {
                buttonView.Dismiss(null);
            }
        }

        void PresentSubviews()
        {
            // idx always equals i, so each button's label is its list index: the third element
            // shows "2". This matches the digit the response view appends for that button's index.
            int idx = 0;

            for (int i=0; i<_buttonViews.Count; i++)
            {
                EFMatFluencyResponseItemViewConfig subConfig = _buttonViews[i].Config as EFMatFluencyResponseItemViewConfig;
                subConfig.num = idx;
                subConfig.isActive = true;
                _buttonViews[i].SetConfig(subConfig);
                _buttonViews[i].Present(null);

                idx += 1;
            }
        }

        void CreateSubviews()
        {
            // Later PreparePresent calls keep the first set of views, even if the buttons list has
            // been replaced since.
            if (_buttonViews != null) return;

            _buttonViews = new List<EFMatFluencyResponseItemView>();

            for (int i=0; i<buttons.Count; i++)
            {
                _buttonViews.Add(CreateSubview(buttons[i]));
            }
        }

        private EFMatFluencyResponseItemView CreateSubview(EFMatFluencyResponseItemViewElements elements) 
        {
            EFMatFluencyResponseItemView view = new EFMatFluencyResponseItemView();
            view.SetElements(elements);
            view.SetConfig(new EFMatFluencyResponseItemViewConfig());
            return view;
        }

        public virtual void ShowEnabledStatus(bool enabled) 
        {
            foreach (EFMatFluencyResponseItemView buttonView in _buttonViews)
            {
                buttonView.ShowEnabledStatus(enabled);
            }
        }

        public void PresentTrialFeedback(EFMatFluencyFeedbackProperties properties, Action done)
        {
            // The feedback properties are ignored: done is stored, and FeedbackDone invokes it at
            // once and then clears it.
            _feedbackDone = done;

            FeedbackDone(null);
        }

        void FeedbackDone(TaskPattern.ITaskView sender)
        {
            _feedbackDone?.Invoke();
            _feedbackDone = null;
        }
    }
}
