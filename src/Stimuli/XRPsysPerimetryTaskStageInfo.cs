/*
 * Holds the editor settings for a perimetry stage. The display attributes on the class declare
 * each form field with its key, label, default and allowed range. Each property picks up its value
 * through the key in its DisplayInputField attribute, which must match one of those declared keys
 * exactly. The perimetry bootstrapper reads these properties to build its task config, narrowing
 * GridSpacing to float and splitting LuminanceList into floats. The two enum dropdowns get their
 * options from static methods that the attributes name only as strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using UnityEngine;
using XRPsysPerimetry;
using Algorithm.ItemSelector;

namespace Stimuli
{
    // Field keys are not always the property names: the InterTrialIntervalMinimum key feeds
    // InterTrialIntervalMinimumMS, and TrialTimeOut feeds TrialTimeOutMS.
    [PropertyChoiceTitle("XRPsys: Perimetry Task", "XRPsysPerimetryTask", ChoiceRenderingModifier.None)]
    [PropertyChoiceInfo("XRPsys Perimetry Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Perimetry Task")]
    [IntFieldDisplay(
        "InterTrialIntervalMinimum",
        "Inter-trial Interval Minimum",
        2200, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay(
        "InterTrialIntervalMaximum",
        "Inter-trial Interval Maximum",
        2800, 0, Int32.MaxValue, "ms")]

    [IntFieldDisplay(
        "DurableFixationTimeMS",
        "Durable Fixation Time",
        500, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay(
        "StimulusDurationMS",
        "Stimulus Duration",
        200, 0, Int32.MaxValue, "ms")]

    [IntFieldDisplay(
        "TrialTimeOut",
        "Trial Time Out",
        200, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay(
        "FeedbackTime",
        "Feedback Time",
        200, 0, Int32.MaxValue, "ms")]
    
    [BoolDisplay(
        "GenerateGridFromParameters", 
        "Generate Grid From Parameters",
        false)]        
    [IntFieldDisplay(
        "NumSpots",
        "Number of Spots",
        0, 0, Int32.MaxValue, "")]
    [DoubleFieldDisplay(
        "GridSpacing",
        "Grid Spacing (in Visual Angle)",
        0.0, 0.0, Double.MaxValue, "degrees")]
    [BoolDisplay(
        "GenerateMidpoints", 
        "Generate Midpoints",
        false)]        

    [StringFieldDisplay(
        "DataInputFile",
        "Data Input Filepath",
        "")]
    [StringFieldDisplay(
        "DataOutputFile",
        "Data Output Filepath",
        "")]
    [StringFieldDisplay(
        "LuminanceList",
        "List of Luminances",
        "1.0, .5, .25")]        

    [EnumDropdownDisplay("EyeTestingMode", "Eye Testing Mode", 0, "EyeTestingChoices")]
    [EnumDropdownDisplay("CanvasMode", "Canvas Mode", 0, "CanvasChoices")]

    public class XRPsysPerimetryTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText
        {
            get { return "XRPsys Perimetry Task"; }
        }

        public override string DisplayText
        {
            get { return StageLabel; }
        }

        public override string DisplayName
        {
            get { return StageLabel; }
        }

        // This becomes the config's interTrialIntervalMinimum. The form defaults this pair to 2200
        // and 2800 ms and treats the two as independent fields.
        [DisplayInputField("InterTrialIntervalMinimum")]
        public int InterTrialIntervalMinimumMS { get; set; }
      
        [DisplayInputField("InterTrialIntervalMaximum")]
        public int InterTrialIntervalMaximumMS { get; set; }
      
        [DisplayInputField("DurableFixationTimeMS")]
        public int DurableFixationTimeMS { get; set; }

        [DisplayInputField("StimulusDurationMS")]
        public int StimulusDurationMS { get; set; }

        [DisplayInputField("TrialTimeOut")]
        public int TrialTimeOutMS { get; set; }

        // how long the user gets to see the feedback text
        [DisplayInputField("FeedbackTime")]
        public int FeedbackTimeMS { get; set; }
        
        // Passed to the config as GenerateGrid, alongside NumSpots, GridSpacing and
        // GenerateMidpoints, whose form defaults are 0, 0.0 and false.
        [DisplayInputField("GenerateGridFromParameters")]
        public Boolean GenerateGridFromParameters { get; set; }

        // number of spots 
        [DisplayInputField("NumSpots")]
        public int NumSpots { get; set; }  

        // Entered in degrees of visual angle and kept at 0.0 or above by the form. The
        // bootstrapper narrows it to float.
        [DisplayInputField("GridSpacing")]
        public double GridSpacing { get; set; }
        
        [DisplayInputField("GenerateMidpoints")]
        public Boolean GenerateMidpoints { get; set; }
        
        [DisplayInputField("DataInputFile")]
        public string DataInputFile { get; set; }
      
        [DisplayInputField("DataOutputFile")]
        public string DataOutputFile { get; set; } 
      
        // Parsed as comma-separated numbers with the invariant culture, so the fraction takes a
        // decimal point. The default "1.0, .5, .25" becomes 1.0, 0.5 and 0.25, and a blank string
        // gives an empty list.
        [DisplayInputField("LuminanceList")]
        public string LuminanceList { get; set; }        

        // The editor offers PerimetryItemSelector to fill this interface-typed property. The
        // bootstrapper hands the chosen object to the config as ItemSelector.
        [AppendSelection(typeof(PerimetryItemSelector))]
        [PropertyGroupTitle("Trial Data Selection", "")]
        public IPerimetryItemSelector ItemSelector { get; set; }

        // The dropdown's default of 0 selects Left here and Regular for CanvasMode below.
        [DisplayInputField("EyeTestingMode")]
        public EyeTestingMode TestingMode { get; set; }
      
        [DisplayInputField("CanvasMode")]
        public CanvasMode TaskCanvasMode { get; set; }

        // The explicit numbers are the integers the dropdown options carry, so renumbering a
        // member changes which member a given integer selects.
        public enum EyeTestingMode
        {
            Left = 0,
            Right = 1,
            Binocular = 2
        }

        public enum CanvasMode
        {
            Regular = 0,
            Curved = 1,
            CurvedAndCorrected = 2
        }

        // Found by the name "EyeTestingChoices" given in the class attribute. It yields (0, Left),
        // (1, Right) and (2, Binocular).
        public static List<BGC.Parameters.ValueNamePair> EyeTestingChoices()
        {
            return GetEnumChoices<EyeTestingMode>();
        }

        public static List<BGC.Parameters.ValueNamePair> CanvasChoices()
        {
            return GetEnumChoices<CanvasMode>();
        }

        // Pairs each member's integer value with its name. For example,
        // CanvasMode.CurvedAndCorrected becomes (2, "CurvedAndCorrected").
        private static List<BGC.Parameters.ValueNamePair> GetEnumChoices<T>() where T : Enum
        {
            return Enum.GetValues(typeof(T))
                .Cast<T>()
                .Select(x => new BGC.Parameters.ValueNamePair(Convert.ToInt32(x), x.ToString()))
                .ToList();
        }
    }
}
