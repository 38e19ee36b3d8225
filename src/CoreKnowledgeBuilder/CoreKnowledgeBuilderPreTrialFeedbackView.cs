/*
 * Defines the view-element contracts for the quiz screens, together with the round screen shown
 * before each round. The round screen has two modes. Show, used for the first round, displays the
 * round and level with only a Done button that dismisses the screen. Show1, used for later rounds,
 * first shows the last round's score, the level change and a Quit button; Done then switches to
 * the round text, hides both buttons for half a second, and brings back Done to dismiss. Dismiss
 * hides the screen and calls the done callback that Show or Show1 received.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using TaskPattern;

namespace CoreKnowledgeBuilder {

    /// <summary>
    /// Elements the quiz screens expose: containers for the correct, incorrect and timed-out
    /// states, the stimulus texts and image, four answer texts with their buttons, and the feedback
    /// texts and button.
    /// </summary>
    public interface ICoreKnowledgeBuilderViewElements : ITaskViewElements {
       Transform testScreenContainer {get;}
       // Common
       Transform correctContainer {get; }
       Transform incorrectContainer {get; }
       Transform timedoutContainer {get; }

       // Stimulus related
       ISettableTextView stimString {get;}
       ISettableTextView stimTopic {get;}
       ISettableTextView stimQuestion {get;}
       ISettableImageView stimImg {get;}

       // Response related
       ISettableTextView responseAText{get;}
       ISettableTextView responseBText{get;}
       ISettableTextView responseCText{get;}
       ISettableTextView responseDText{get;}
       Button responseAButton {get;}
       Button responseBButton {get;}
       Button responseCButton {get;}
       Button responseDButton {get;}

       // Feedback related
       ISettableTextView feedbackResultText {get;}
       ISettableTextView feedbackInfoText {get;}
       ISettableTextView feedbackProgressText {get;}
       Button feedbackButton {get;}
    }

    /// <summary>
    /// Scene references for the round screen; the component also runs the delay coroutine, since
    /// Unity coroutines need a MonoBehaviour.
    /// </summary>
    public class CoreKnowledgeBuilderPreTrialFeedbackViewElements : MonoBehaviour, ITaskViewElements{
        public Transform container;
        public Transform feedbackContainer;
        public Transform currentRoundContainer;
        public TMP_Text difficultyFeedbackText;
        public TMP_Text currentRoundText;
        public TMP_Text roundDifficultyText;
        public Button btnDone;
        public Button quitButton;

        /// <summary>
        /// Calls done after delayTime seconds of scaled time; a null done is allowed.
        /// </summary>
        public void TransitionToNextStim(float delayTime, Action done) {
        this.StartCoroutine(WaitForDuration(delayTime, done));
    }

            private System.Collections.IEnumerator WaitForDuration(float duration, Action done)
        {
            yield return new WaitForSeconds(duration);
            done?.Invoke();
        }
     }
    
     public interface ICoreKnowledgeBuilderPreTrialFeedbackViewDelegate {
        void CoreKnowledgeBuilderPreTrialFeedbackView_DoneWasPressed();
    }

    public class CoreKnowledgeBuilderPreTrialFeedbackView : GeneralTaskView {

        public ITaskTrial _trial;
        public ICoreKnowledgeBuilderPreTrialFeedbackViewDelegate viewDelegate;
        private CoreKnowledgeBuilderPreTrialFeedbackViewElements _elements;
        /// <summary>
        /// Callback for the current showing; each Show or Show1 replaces it, and both Dismiss and
        /// PresentViewDone invoke it.
        /// </summary>
        private Action _roundDone;

        public void Present(CoreKnowledgeBuilderPreTrialFeedbackViewElements properties){
            _elements = properties;
            _elements.container.gameObject.SetActive(true);
            AddListeners();
        }

        public void Present1(CoreKnowledgeBuilderPreTrialFeedbackViewElements properties){
            _elements = properties;
            _elements.container.gameObject.SetActive(true);
            AddListeners1();
        }

        /// <summary>
        /// Clears earlier listeners first, so repeated Present calls don't stack handlers on
        /// btnDone.
        /// </summary>
        protected override void AddListeners() {
            this.RemoveListeners();
            _elements.btnDone.onClick.AddListener(TappedDone);
        }

        /// <summary>
        /// Done is wired to TappedDone1 rather than TappedDone, so the first tap only switches to
        /// the round text.
        /// </summary>
        private void AddListeners1() {
            this.RemoveListeners();
            _elements.btnDone.onClick.AddListener(TappedDone1);
            _elements.quitButton.onClick.AddListener(TappedQuit);
        }
        /// <summary>
        /// Clears every listener on both buttons, including any added outside this class.
        /// </summary>
        protected override void RemoveListeners() {
            _elements.btnDone.onClick.RemoveAllListeners();
            _elements.quitButton.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Hides the screen and drops its listeners before invoking the callback, so the callback
        /// runs with the screen already closed.
        /// </summary>
        public void Dismiss() {
            this.RemoveListeners();
            _elements.container.gameObject.SetActive(false);
            _trial = null;
            _roundDone?.Invoke();
        }

        public void TappedDone()  {
            this.Dismiss();
        }

        /// <summary>
        /// Asks for confirmation: only Button1 aborts the battery, Button2 does nothing, and any
        /// other response is logged as an error.
        /// </summary>
        public void TappedQuit() {
            BGC.UI.Dialogs.ModalDialog.ShowSimpleModal(
                        BGC.UI.Dialogs.ModalDialog.Mode.TwoButton, 
                        "Confirm Quit", 
                        "Are you sure you want to quit?", 
                        (response) => {
                            switch (response) {
                                case BGC.UI.Dialogs.ModalDialog.Response.Button1:
                                    BatteryManager.AbortBattery(true);
                                    break;
                                case BGC.UI.Dialogs.ModalDialog.Response.Button2: break;
                                default: 
                                    UnityEngine.Debug.LogError(string.Format("Unexpected ModalDialog.Response: {0}", response)); 
                                    break;
                            }
                        });
        }

        /// <summary>
        /// Second step of the Show1 flow. Done and Quit are hidden and Done is made
        /// non-interactable; after 0.5 seconds ShowButton restores Done, now wired to TappedDone,
        /// which dismisses.
        /// </summary>
        public void TappedDone1() {
            ShowRoundText();
            this.RemoveListeners();
            
            _elements.quitButton.gameObject.SetActive(false);
            _elements.btnDone.gameObject.SetActive(false);
            _elements.btnDone.interactable = false;
            this._elements.TransitionToNextStim(0.5f, this.ShowButton);
        }
        private void ShowButton() {
            _elements.btnDone.onClick.AddListener(TappedDone);
            _elements.btnDone.gameObject.SetActive(true);
            _elements.btnDone.interactable = true;
        }

        /// <summary>
        /// Hides the round text and sets exactly one message by comparing levels. For example,
        /// currDiff 2, newDiff 3 and 80 give "80% Correct" with the go-up text.
        /// </summary>
        public void ChangeDifficultyText(int currDiff, int newDiff, int percentCorrect) {
            _elements.currentRoundContainer.gameObject.SetActive(false);
            _elements.feedbackContainer.gameObject.SetActive(true);
            if (newDiff > currDiff) {
                _elements.difficultyFeedbackText.text = string.Format("<color=yellow>{0}% Correct</color> \nYou will go up a difficulty level.", percentCorrect);
            }
            if (newDiff == currDiff) {
                _elements.difficultyFeedbackText.text = string.Format("<color=yellow>{0}% Correct</color> \nYou will remain on the same difficulty level.", percentCorrect);
            }
            if (newDiff < currDiff) {
                _elements.difficultyFeedbackText.text = string.Format("<color=yellow>{0}% Correct</color> \nYou will go down a difficulty level.", percentCorrect);
            }
        }
        
        /// <summary>
        /// For example, trial 2, maxTrial 5 and difficulty 3 give "Round 2 of 5" and a prompt for
        /// level 3 questions.
        /// </summary>
        public void ChangeRoundText(int trial, int maxTrial, int difficulty){
            ShowRoundText();
            _elements.currentRoundText.text = string.Format("Round {0} of {1}", trial, maxTrial);
            _elements.roundDifficultyText.text = string.Format("Be prepared to answer level {0} questions!", difficulty);
        }

        /// <summary>
        /// First-round mode: Quit is hidden, and the Done that Present wires dismisses straight
        /// away.
        /// </summary>
        public void Show(CoreKnowledgeBuilderPreTrialFeedbackViewElements properties, int diff, int trial, int maxTrial, Action done, ITaskTrial taskTrial){
            _elements = properties;
            properties.quitButton.gameObject.SetActive(false);
            _roundDone = done;
            _trial = taskTrial;
            ChangeRoundText(trial, maxTrial, diff);
            Present(properties);
        }

        /// <summary>
        /// Later-round mode: the round text is filled for newDiff, but ChangeDifficultyText leaves
        /// the score feedback showing first. Quit is shown only while player data isn't locked.
        /// </summary>
        public void Show1(CoreKnowledgeBuilderPreTrialFeedbackViewElements properties, int currDiff, int newDiff, int percentCorrect, int trial, int maxTrial, Action done){
            _elements = properties;
            if (BGC.Users.PlayerData.GlobalData.IsLocked)
            {
                properties.quitButton.gameObject.SetActive(false);
            }
            else
            {
                properties.quitButton.gameObject.SetActive(true);
            }
            _roundDone = done;
            ChangeRoundText(trial, maxTrial, newDiff);
            ChangeDifficultyText(currDiff, newDiff, percentCorrect);
            Present1(properties);
        }

        /// <summary>
        /// Toggles the two containers so that only the round text shows.
        /// </summary>
        private void ShowRoundText(){
            _elements.feedbackContainer.gameObject.SetActive(false);
            _elements.currentRoundContainer.gameObject.SetActive(true);
        }

        /// <summary>
        /// Runs the done callback without hiding the screen or clearing its listeners, unlike
        /// Dismiss.
        /// </summary>
        public void PresentViewDone() {
            _roundDone?.Invoke();
        }
    }

   


}
