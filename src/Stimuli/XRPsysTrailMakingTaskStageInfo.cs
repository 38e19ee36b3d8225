/*
 * Declares the editor form and stored settings for a trail making stage. The class attributes give
 * each field's key, label, default and range. Each property is bound to one key through its
 * DisplayInputField attribute, and several keys differ from the property names, such as
 * InterTrialIntervalDuration for ITIDurationMS and PostFixationMS for PostFixationBlankMS. The
 * grid set and font dropdowns get their options from static methods named as strings. The font
 * library behind the font dropdown is loaded from Resources once and cached, and the bootstrapper
 * uses the same cache to look up fonts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using Downloadable;
using UnityEngine;
using XRPsysTrailMaking;

namespace Stimuli
{
    [PropertyChoiceTitle("XRPsys: Trail Making", "XRPsysTrailMaking", ChoiceRenderingModifier.None)]
    [PropertyChoiceInfo("XRPsys Trail Making")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Trail Making Task")]
    [StringDropdownDisplay(
        "GridSet",
        "Grid Set",
        selectionResolverName: "GetGridSetLabels")]
    [DoubleFieldDisplay(
        "CellAngleDeg",
        "Cell Angle (Visual Angle per Cell)",
        0.25, 0.001, Double.MaxValue, "deg")]
    [BoolDisplay(
        "MirrorHorizontal",
        "Mirror Horizontally",
        false)]
    [BoolDisplay(
        "MirrorVertical",
        "Mirror Vertically",
        false)]
    [IntFieldDisplay(
        "InterTrialIntervalDuration",
        "Inter-trial Interval Duration",
        750, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay(
        "DurableFixationTimeMS",
        "Durable Fixation Time",
        500, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay(
        "StimulusDurationMS",
        "Stimulus Duration",
        200, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay(
        "AttentionCueDurationMS",
        "Attention Cue Duration",
        500, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay(
        "PostFixationMS",
        "Post Fixation Time",
        200, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay(
        "FeedbackDuration",
        "Feedback Duration",
        200, 0, Int32.MaxValue, "ms")]
    [StringDropdownDisplay(
        "Font",
        "Font",
        "",
        selectionResolverName: "GetFontLabels")]
    [StringFieldDisplay("CanvasBackgroundColor", "Canvas Background Color", "#00000000")]
    [StringFieldDisplay("FontColor", "Font Color", "#FFFFFF")]
    [StringFieldDisplay("NodeOutlineColor", "Node Outline Color", "#FFFFFF")]
    [StringFieldDisplay("NodeFillColor", "Node Fill Color", "#00000000")]

    [StringFieldDisplay("CheckpointColor", "Checkpoint Color", "#00FF00FF")]

    [DoubleFieldDisplay(
        "VisualAngleDiameter",
        "Node Display Diameter (visual angle)",
        2.5, 0.0, Double.MaxValue, "degrees")]
    [DoubleFieldDisplay(
        "ScaleFactor",
        "Task Scale Factor",
        1.0, 0.0, Double.MaxValue, "")]
    public class XRPsysTrailMakingTaskStageInfo : GeneralBatteryStageInfo
    {
        // Shared cache behind TaskFontLibrary. It stays null until first access, and each access
        // retries the load while it is still null.
        private static FontLibrary _fontLibrary;

        public override string DisplayStageTypeText
        {
            get { return "XRPsys Trail Making Task"; }
        }

        public override string DisplayText
        {
            get { return StageLabel; }
        }

        public override string DisplayName
        {
            get { return StageLabel; }
        }

        // Holds a label from GetGridSetLabels and is published to the task context as "GridSet";
        // the form sets no default for it.
        [DisplayInputField("GridSet")]
        public string GridSet { get; set; }

        // Degrees of visual angle per grid cell. The form keeps it at 0.001 or more, with a
        // default of 0.25.
        [DisplayInputField("CellAngleDeg")]
        public double CellAngleDeg { get; set; }

        [DisplayInputField("MirrorHorizontal")]
        public bool MirrorHorizontal { get; set; }

        [DisplayInputField("MirrorVertical")]
        public bool MirrorVertical { get; set; }

        // duration for inter-trial interval
        [DisplayInputField("InterTrialIntervalDuration")]
        public int ITIDurationMS { get; set; }

        // duration for which the subject is held at primary gaze, required to begin a trial
        [DisplayInputField("DurableFixationTimeMS")]
        public int DurableFixationTimeMS { get; set; }

        // duration for which stimulus is shown
        [DisplayInputField("StimulusDurationMS")]
        public int StimulusDurationMS { get; set; }

        // duration of cue stimulus elements (where the subject should look to know the correct gaze targets)
        [DisplayInputField("AttentionCueDurationMS")]
        public int AttentionCueDurationMS { get; set; }

        // duration of blank period after cue which subject must still hold primary gaze
        [DisplayInputField("PostFixationMS")]
        public int PostFixationBlankMS { get; set; }

        // duration of feedback response
        [DisplayInputField("FeedbackDuration")]
        public int FeedbackDuration { get; set; }

        // Found by the name given as the Grid Set dropdown's selectionResolverName. It returns the
        // catalog's labels in the order the catalog yields them.
        public static List<string> GetGridSetLabels()
        {
            return XRPsysTrailMaking.TrailMakingGridSetCatalog.GetSetLabels().ToList();
        }

        // Holds a label from GetFontLabels, which the bootstrapper resolves to a font through
        // TaskFontLibrary; the form default is an empty string.
        [DisplayInputField("Font")]
        public string Font { get; set; }

        // The color fields hold HTML color strings that the bootstrapper parses, using a fixed
        // fallback color per field when a string does not parse.
        [DisplayInputField("CanvasBackgroundColor")]
        public string CanvasBackgroundColor { get; set; }

        [DisplayInputField("FontColor")]
        public string FontColor { get; set; }

        [DisplayInputField("NodeOutlineColor")]
        public string NodeOutlineColor { get; set; }

        [DisplayInputField("NodeFillColor")]
        public string NodeFillColor { get; set; }

        [DisplayInputField("CheckpointColor")]
        public string CheckpointColor { get; set; }

        // Node size in degrees of visual angle, default 2.5 and at least 0.0 in the form, narrowed
        // to float for the config.
        [DisplayInputField("VisualAngleDiameter")]
        public double VisualAngleDiameter { get; set; }

        // Goes into the task config and also into the task context as "TaskGlobalScale".
        [DisplayInputField("ScaleFactor")]
        public double ScaleFactor { get; set; }
      
        // The editor offers a no-scotoma and a scotoma implementation for this interface-typed
        // property.
        [AppendSelection(typeof(XRPsysNoScotomaProperties), typeof(XRPSysScotomaProperties))]
        [PropertyGroupTitle("Scotoma Properties", "")]
        public IXRPsysScotomaProperties ScotomaProperties { get; set; }

        [AppendSelection(typeof(XRPsysTrailMaking.XRPsysTrailMakingControllerInputOptions))]
        [PropertyGroupTitle("Input Properties", "")]
        public XRPsysTrailMaking.IXRPsysTrailMakingInputOptions InputOptions { get; set; }

        // A downloadable JSON object whose keys name properties of this class. The bootstrapper
        // applies it at the start of BeginTask, replacing the form values for the keys it matches.
        [DisplayPropertyGroupInline("TaskSettingsOverride", "Task Settings Override")]
        public DownloadableJsonFile TaskSettingsOverride { get; set; }

        // Loads "FontLibraries/XRPsysFontLibrary" from Resources on first use. The editor's font
        // list and the bootstrapper's lookup then share the one instance.
        public static FontLibrary TaskFontLibrary
        {
            get
            {
                if (_fontLibrary == null)
                {
                    _fontLibrary = Resources.Load<FontLibrary>("FontLibraries/XRPsysFontLibrary");
                }
                return _fontLibrary;
            }
        }

        // Selection resolver for the Font dropdown; calling it loads the library first if it is
        // not cached yet.
        public static List<string> GetFontLabels()
        {
            return TaskFontLibrary.GetFontAndFamilyList();
        }
    }
}
