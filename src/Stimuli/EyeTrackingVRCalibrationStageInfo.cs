/*
 * Declares the editable settings of the VR eye-tracking calibration stage: a stage label
 * defaulting to Calibrate Eyetracking, which it shows as both the stage text and the stage name.
 */
using BGC.Parameters;
using UnityEngine;

namespace Stimuli
{
    [PropertyChoiceTitle("Eye Tracking Calibration VR", "EyeTrackingCalibrationVR", ChoiceRenderingModifier.Normal)]
    [StringFieldDisplay("StageLabel", "Stage Label", "Calibrate Eyetracking")]
    public class EyeTrackingVRCalibrationStageInfo : Stimuli.GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "EyeTrackingCalibrationVR";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}
