/*
 * Collects a trial's taps on the board's blocks and hands them to the trial sequence as one list.
 * DoPresent resets the taps and locks the blocks. Showing "resp" starts taking taps and records
 * the start time, and hiding it stops them. Taps come from block clicks or from a script's "tapN"
 * events, both through TappedButton. Once enough taps are in, a copy goes to the handle saved by
 * OnSequenceResponseNeeded. PresentTrialFeedback later shows the sign and then calls back.
 */
using System;
using System.Collections.Generic;
using BGC.Utility;
using CoreSequence;
using TaskPattern;
using UnityEngine;

namespace EFMatCorsi
{
    /// <summary>
    /// Takes the taps on the board while the sequence asks for them ("resp"): each tap adds its
    /// block (a block already tapped counts again only when duplicates are allowed); once as many
    /// blocks are tapped as the sequence holds, they are the answer. With feedback on, the correct
    /// or incorrect sign shows for the feedback duration.
    /// </summary>
    public class EFMatCorsiResponseView : GeneralTaskResponseView, ITaskTrialFeedback
    {
        /// <summary>
        /// Taps of the current trial, in order; cleared on each present.
        /// </summary>
        private readonly List<int> _taps = new List<int>();
        private ISequenceResponseHandle<List<int>> _responseHandle;
        /// <summary>
        /// True only between showing "resp" and either the answer or the hiding of "resp"; taps
        /// outside that window are ignored.
        /// </summary>
        private bool _taking;

        private EFMatCorsiTaskViewElements _elements => Elements as EFMatCorsiTaskViewElements;
        private EFMatCorsiTrialViewConfig _config => Config as EFMatCorsiTrialViewConfig;

        public double ResponseStartTime { get; private set; }

        protected override bool DoPresent()
        {
            _taps.Clear();
            _taking = false;
            _elements.blocks.ForEach(block => block.interactable = false);
            return false;
        }

        protected override void AddListeners()
        {
            // Clearing first keeps each block at one listener even if AddListeners runs again.
            RemoveListeners();
            for (int i = 0; i < _elements.blocks.Count; i++)
            {
                // Copied to a local so each closure keeps its own index rather than the loop
                // variable's final value.
                int block = i;
                _elements.blocks[i].onClick.AddListener(() => TappedButton(block));
            }
        }

        protected override void RemoveListeners()
        {
            _elements.blocks.ForEach(block => block.onClick.RemoveAllListeners());
        }

        public override void ShowElement(string key, object content = null)
        {
            if (key == "resp")
            {
                _taking = true;
                // The task subtracts this from the response time to get the reaction time.
                ResponseStartTime = Epoch.Time;
                _elements.blocks.ForEach(block => block.interactable = true);
            }
        }

        public override void HideElement(string key)
        {
            if (key == "resp")
            {
                _taking = false;
                _elements.blocks.ForEach(block => block.interactable = false);
            }
        }

        /// <summary>
        /// A tutorial script's "tapN" taps block N.
        /// </summary>
        public override void HandleSequenceEvent(ISequenceEvent e)
        {
            ParseSequentialId(e.Id, out string name, out int block);
            if (name == "tap")
            {
                TappedButton(block);
            }
        }

        public override void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
            // Null when the handle is not for a List<int>; taps are then still counted but never
            // sent.
            _responseHandle = responseHandle as ISequenceResponseHandle<List<int>>;
        }

        protected override void TappedButton(int index)
        {
            // With duplicates off, a block already in the list is ignored, e.g. taps 3,5 followed
            // by 3 stay 3,5.
            if (!_taking || (!_config.canSelectDuplicate && _taps.Contains(index)))
            {
                return;
            }
            _taps.Add(index);
            Debug.Log($"[EFMatCorsiResponseView] tapped {index}");
            // For a 4-block sequence, the fourth accepted tap stops taking taps and sends the
            // list.
            if (_taps.Count >= _config.item.sequence.Count)
            {
                _taking = false;
                // A copy is sent, so clearing _taps on the next present leaves the answer
                // unchanged.
                _responseHandle?.Respond(new List<int>(_taps));
            }
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            var feedback = properties as EFMatCorsiFeedbackProperties;
            // Finishes at once without Corsi properties or with feedback off; only practice and
            // remedial phases turn feedback on.
            if (feedback == null || !_config.showFeedback)
            {
                done(this);
                return;
            }
            _elements.correct.SetActive(feedback.isCorrect);
            _elements.incorrect.SetActive(!feedback.isCorrect);
            RunAfterDelay(feedback.duration, () =>
            {
                _elements.correct.SetActive(false);
                _elements.incorrect.SetActive(false);
                done(this);
            });
        }
    }
}
