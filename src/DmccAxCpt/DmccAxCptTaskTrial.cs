/*
 * Extends a core trial with an optional mind-wandering step. When the trial config uses elements,
 * ContinueTrial presents a mind-wandering element built from the first trial element config and
 * the keyboard config. Its done handler copies start time, end time and selection into the trial
 * output, dismisses the element and finishes the trial. ConstructTrialOutput creates the
 * MindWanderingTrialOutput that DmccAxCptTask.EvaluateTrial reads.
 */
using UnityEngine;

using TaskPattern;
using JALVOTIA;
using NewMuri.Core;
using NewDmccAxCpt;
using JALVOTIA.Core;

namespace DmccAxCpt
{
    public class DmccAxCptTaskTrial: CoreTaskTrial
    {
        MindWanderingElement _mwElement;
        public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;

        CoreTaskTrialConfig _config { get { return Config as CoreTaskTrialConfig; }}

        /// <summary>
        /// Reports done when the config uses no elements; otherwise ContinueTrial runs.
        /// </summary>
        protected override bool IsTrialDone()
        {
            return !_config.UsesElements;
        }

        protected override void ContinueTrial()
        {
            ShowMindWanderingElement();
        }

        private void ShowMindWanderingElement()
        {
            MindWanderingViewElements mwViewElements =  _config.ViewElementsProvider.ViewElementsWithKey("mw") as MindWanderingViewElements;
            // Created once and reused; its elements, config and handler are reapplied each time it
            // is shown.
            if (_mwElement == null) {
                _mwElement = new MindWanderingElement();
            }
            _mwElement.SetElements(mwViewElements);
            _mwElement.SetConfig(new MindWanderingElementConfig() {
                jsonConfig                  = _config.TrialElementConfigs[0],
                keyboardInputConfig         = keyboardInputConfig
            });
            _mwElement.SetEventHandler(MindWanderingDone);
            _mwElement.Present(null);
        }

        private void MindWanderingDone(CoreTrialElementView sender)
        {
            MindWanderingTrialOutput mwOutput = _trialOutput as MindWanderingTrialOutput;
            mwOutput.startTime = _mwElement.startTime;
            mwOutput.endTime = _mwElement.endTime;
            mwOutput.selectedNum = _mwElement.SelectedIntValue();
            _mwElement.Dismiss(null);
            RunFinished(_trialOutput);
        }

        protected override ITaskTrialOutput ConstructTrialOutput(ITaskResponseOutput responseOutput)
        {
            return new MindWanderingTrialOutput() {
                responseOutput = responseOutput,
            };
        }
    }
}
