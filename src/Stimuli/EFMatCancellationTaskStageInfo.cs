/*
 * Holds the settings and results of one EFMat cancellation task stage. The class-level attributes
 * register each setting under a string key, and each property marked DisplayInputField with the
 * same key holds that setting's value. Static Get* methods supply dropdown choices, and the
 * attributes refer to them by name. NotifyStats copies a run's statistics into the OutputField
 * properties, each of which has a string key property beside it. CurrentValuesValid overrides the
 * base check: it switches on the chosen sequence algorithm and parses that algorithm's
 * text-encoded sequences, rejecting rows or cells over eight items and distributions that do not
 * hold three numbers totalling 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using CoreSessionTimer;
using EFMatCancellation;
using SequenceGeneratorAlgorithm;
using UnityEngine;

namespace Stimuli
{
    // Each string key in this attribute list must match the key in a DisplayInputField on a
    // property below, or the setting and its value will not be linked. None of the block lengths,
    // amounts, row times or speed values listed here are checked by CurrentValuesValid, so any
    // integer or double entered for them is accepted by this class.
    [PropertyChoiceTitle("EFMat Cancellation Task", "EFMatCancellationTask")]
    [PropertyChoiceInfo("EFMat Cancellation Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "EFMat Cancellation Task")]
    [EnumDropdownDisplay("SkinType", "Skin", 0, "GetSkinType")]
    [EnumDropdownDisplay("TutorialType", tooltip: "Enable Tutorial Mode (requires parallel tutorial task)", defaultValue: 0, dropdownSource: "GetTutorialType")]
    [EnumDropdownDisplay("TaskOnlyType", "Task Only", defaultValue: 0, dropdownSource: "GetTaskType")]
    [BoolDisplay("DogPracticeOnly", "Dog Practice Only")]
    [BoolDisplay("DogRemedialOnly", "Dog Remedial Only")]
    [BoolDisplay("DogAssessmentOnly", "Dog Assessment Only")]
    [BoolDisplay("EnableFeedbackAudio", tooltip: "Enable Feedback Audio")]
    [DoubleFieldDisplay("MasterVolume", "Master Volume (negative values to reduce volume)", -3.1f, -80.0, 70.0, "dB gain")]
    [BoolDisplay("EnableFirstPracticeTrial", "Enable First Practice Trial", true)]
    [BoolDisplay("EnableDogPractice", "Enable Dog (A) Practice", true)]
    [BoolDisplay("EnableDogRemedial", "Enable Dog (A) Remedial", true)]
    [BoolDisplay("EnableDogAssessment", "Enable Dog (A) Assessment", true)]
    [BoolDisplay("EnableCatPractice", "Enable Cat (B) Practice", true)]
    [BoolDisplay("EnableCatRemedial", "Enable Cat (B) Remedial", true)]
    [BoolDisplay("EnableCatAssessment", "Enable Cat (B) Assessment", true)]
    [BoolDisplay("EnableMixedPractice", "Enable Mixed Practice", true)]
    [BoolDisplay("EnableMixedRemedial", "Enable Mixed Remedial", true)]
    [BoolDisplay("EnableMixedAssessment", "Enable Mixed Assessment", true)]
    [BoolDisplay("EnableInstructions", "Enable Instructions", true)]
    [BoolDisplay("EnableCircularOutline", "Enable Circular Outline", true)]
    [BoolDisplay("EnableCircularOutlineForMockTrial", "Enable Circular Outline For Mock Trail", true)]
    [BoolDisplay("ShowScore", "Show Score", true)]
    [BoolDisplay("UsingRandomTargets", "Using Random Targets")]
    [BoolDisplay("UsingRandomDistribution", "Using Random Distribution")]
    [IntFieldDisplay("SingleBlockLength", "Single Block Length", 70, int.MinValue, int.MaxValue, "s")]
    [IntFieldDisplay("MixedBlockLength", "Mixed Block Length", 210, int.MinValue, int.MaxValue, "s")]
    [IntFieldDisplay("PracticeBlockAmount", "Practice Block Amount", 3, int.MinValue, int.MaxValue)]
    [IntFieldDisplay("SingleBlockAmount", "Single Block Amount", 10, int.MinValue, int.MaxValue)]
    [IntFieldDisplay("MixedBlockAmount", "Mixed Block Amount", 30, int.MinValue, int.MaxValue)]
    [IntFieldDisplay("NumOfSetsPerBlock", "Num of Sets Per Block", 10, int.MinValue, int.MaxValue)]

    [BoolDisplay("UsingRemedial", tooltip: "Using Remedial", defaultValue: true)]
    [IntFieldDisplay("PracticeErrorsForRemedial", "Num Practice Errors For Remedial", 2, int.MinValue, int.MaxValue)]

    [EnumDropdownDisplay("StimSet", "Stim Set", 0, "GetStimSet")]
    [DoubleFieldDisplay("TimePerRow", "Time Per Row", 6, double.MinValue, double.MaxValue, "s")]
    [DoubleFieldDisplay("ITITime", "Time Between Rows", 1, double.MinValue, double.MaxValue, "s")]
    [DoubleFieldDisplay("SpeedModifier", "Speed Modifier", 1, double.MinValue, double.MaxValue, "x")]
    [StringFieldDisplay("CancellationHits", "Cancellation Hits Output")]
    [StringFieldDisplay("CancellationMisses", "Cancellation Misses Output")]
    [StringFieldDisplay("CancellationFalseAlarms", "Cancellation False Alarms Output")]
    [StringFieldDisplay("CancellationCorrectRejections", "Cancellation Correct Rejections Output")]
    [StringFieldDisplay("TotalHitAccuracy", "Total Hit Accuracy Output")]
    [StringFieldDisplay("ConcentrationPerformance", "Concentration Performance Output")]
    [StringFieldDisplay("TotalPerformance", "Total Performance Output")]
    [StringFieldDisplay("TotalPerfectRows", "Total Perfect Rows Output")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Cancellation Task")]
    [BoolDisplay("IncludeFeedbackTimeInReactionTime", tooltip: "Include Feedback Time in Reaction Time")]
    [BoolDisplay("ShowSessionDebug", "Debug: Show Session Time")]

    public class EFMatCancellationTaskStageInfo : GeneralBatteryStageInfo
    {
        // The dropdown for this property gets its choices from GetSkinType, which the
        // EnumDropdownDisplay attribute names as a string.
        [DisplayInputField("SkinType")]
        public SkinType SkinType { get; set; }
        // Lists four skins by hand, pairing each enum's integer value with a display name. A
        // SkinType member added to the enum but not added here will not be offered. If this method
        // is renamed, the "GetSkinType" string in the class attribute must be renamed with it.
        public static List<ValueNamePair> GetSkinType()
        {
            return new List<ValueNamePair>
            {
                new ValueNamePair((int)SkinType.Default, "Default"),
                new ValueNamePair((int)SkinType.WIRCS, "WIRCS"),
                new ValueNamePair((int)SkinType.EFMat, "EFMat"),
                new ValueNamePair((int)SkinType.ADHD, "ADHD")
            };
        }
        
        [DisplayInputField("TutorialType")]
        public EFMatCancellationTaskConfig.TutorialType TutorialType { get; set; }
        // Builds the choices from Enum.GetValues rather than a hand-written list. Every
        // TutorialType member is therefore offered under its ToString name, in enum value order,
        // with no extra code when members are added.
        public static List<ValueNamePair> GetTutorialType()
        {
            return Enum.GetValues(typeof(EFMatCancellationTaskConfig.TutorialType)).Cast<EFMatCancellationTaskConfig.TutorialType>().Select(x => new ValueNamePair((int)x, x.ToString())).ToList();
        }

        // The dropdown for this property is filled by GetTaskType, which the attribute names
        // through its "GetTaskType" string.
        [DisplayInputField("TaskOnlyType")]
        public EFMatCancellationTaskConfig.TaskOnlyType TaskOnlyType { get; set; }

        [DisplayInputField("EnableFirstPracticeTrial")]
        public bool EnableFirstPracticeTrial { get; set; }

        // The nine Enable* phase toggles, for dog, cat and mixed practice, remedial and
        // assessment, are stored as plain flags. This class does not check them against each other
        // or against TaskOnlyType.
        [DisplayInputField("EnableDogPractice")]
        public bool EnableDogPractice { get; set; }

        [DisplayInputField("EnableDogRemedial")]
        public bool EnableDogRemedial { get; set; }

        [DisplayInputField("EnableDogAssessment")]
        public bool EnableDogAssessment { get; set; }

        [DisplayInputField("EnableCatPractice")]
        public bool EnableCatPractice { get; set; }

        [DisplayInputField("EnableCatRemedial")]
        public bool EnableCatRemedial { get; set; }

        [DisplayInputField("EnableCatAssessment")]
        public bool EnableCatAssessment { get; set; }

        [DisplayInputField("EnableMixedPractice")]
        public bool EnableMixedPractice { get; set; }

        [DisplayInputField("EnableMixedRemedial")]
        public bool EnableMixedRemedial { get; set; }

        [DisplayInputField("EnableMixedAssessment")]
        public bool EnableMixedAssessment { get; set; }

        // The dropdown for this property is filled by GetStimSet. That method offers only
        // DogsAndCats and Letters, so any other StimSetType member cannot be picked here.
        [DisplayInputField("StimSet")]
        public EFMatCancellationTaskConfig.StimSetType StimSet { get; set; }

        [DisplayInputField("EnableFeedbackAudio")]
        public bool EnableFeedbackAudio { get; set; }

        // The attribute labels this value as a gain in dB, where negative numbers lower the
        // volume; its default is -3.1.
        [DisplayInputField("MasterVolume")]
        public double MasterVolume { get; set; }

        
        [DisplayInputField("EnableInstructions")]
        public bool EnableInstructions { get; set; }
        
        [DisplayInputField("EnableCircularOutline")]
        public bool EnableCircularOutline { get; set; }
        
        [DisplayInputField("EnableCircularOutlineForMockTrial")]
        public bool EnableCircularOutlineForMockTrial { get; set; }
        
        [DisplayInputField("ShowScore")]
        public bool ShowScore { get; set; }
        
        [DisplayInputField("UsingRandomTargets")]
        public bool UsingRandomTargets { get; set; }
        
        [DisplayInputField("UsingRandomDistribution")]
        public bool UsingRandomDistribution { get; set; }

        // According to the attribute units, SingleBlockLength and MixedBlockLength are in seconds,
        // with defaults of 70 and 210.
        [DisplayInputField("SingleBlockLength")]
        public int SingleBlockLength { get; set; }
        
        [DisplayInputField("MixedBlockLength")]
        public int MixedBlockLength { get; set; }
        
        [DisplayInputField("PracticeBlockAmount")]
        public int PracticeBlockAmount { get; set; }
        
        [DisplayInputField("PracticeErrorsForRemedial")]
        public int PracticeErrorsForRemedial { get; set; }
        
        [DisplayInputField("SingleBlockAmount")]
        public int SingleBlockAmount { get; set; }
        
        [DisplayInputField("MixedBlockAmount")]
        public int MixedBlockAmount { get; set; }
        
        [DisplayInputField("NumOfSetsPerBlock")]
        public int NumOfSetsPerBlock { get; set; }

        // TimePerRow and ITITime are in seconds according to their attributes, and SpeedModifier
        // is a multiplier that defaults to 1.
        [DisplayInputField("TimePerRow")]
        public double TimePerRow { get; set; }

        [DisplayInputField("ITITime")]
        public double ITITime { get; set; }

        [DisplayInputField("SpeedModifier")]
        public double SpeedModifier { get; set; }

        // The value can be one of three sequence generators. CurrentValuesValid checks each one's
        // own text fields, so adding a fourth type here also needs a new case there, or validation
        // will reject it.
        [AppendSelection(typeof(EFMatCancellationCustomSequences), typeof(EFMatCancellationFixedSequences), typeof(EFMatCancellationLegacySequences))]
        public ISequenceGeneratorAlgorithm Algorithm { get; set; }

        // Each statistic is an OutputField that NotifyStats sets, and it is paired with a string
        // property carrying the DisplayOutputFieldKey of the same name.
        [OutputField("CancellationHits")]
        public int CancellationHits { get; set; }

        [DisplayOutputFieldKey("CancellationHits")]
        public string CancellationHitsKey {get;set;}

        [OutputField("CancellationMisses")]
        public int CancellationMisses { get; set; }

        [DisplayOutputFieldKey("CancellationMisses")]
        public string CancellationMissesKey { get; set; }

        [OutputField("CancellationFalseAlarms")]
        public int CancellationFalseAlarms { get; set; }

        [DisplayOutputFieldKey("CancellationFalseAlarms")]
        public string CancellationFalseAlarmsKey { get; set; }

        [OutputField("CancellationCorrectRejections")]
        public int CancellationCorrectRejections { get; set; }

        [DisplayOutputFieldKey("CancellationCorrectRejections")]
        public string CancellationCorrectRejectionsKey { get; set; }

        // This is the one statistic stored as a float, which matches the float parameter of
        // NotifyStats; the others are int or double.
        [OutputField("TotalHitAccuracy")]
        public float TotalHitAccuracy { get; set; }

        [DisplayOutputFieldKey("TotalHitAccuracy")]
        public string TotalHitAccuracyKey { get; set; }

        [OutputField("ConcentrationPerformance")]
        public double ConcentrationPerformance { get; set; }

        [DisplayOutputFieldKey("ConcentrationPerformance")]
        public string ConcentrationPerformanceKey { get; set; }

        [OutputField("TotalPerformance")]
        public double TotalPerformance { get; set; }

        [DisplayOutputFieldKey("TotalPerformance")]
        public string TotalPerformanceKey { get; set; }

        [OutputField("TotalPerfectRows")]
        public double TotalPerfectRows { get; set; }

        [DisplayOutputFieldKey("TotalPerfectRows")]
        public string TotalPerfectRowsKey { get; set; }

        // The selection is either the null timer properties or the general ones.
        [AppendSelection(typeof(NullSessionTimedTaskProperties), typeof(GeneralSessionTimedTaskProperties))]
        [PropertyGroupTitle(title:"Session Timer Properties")]
        public ISessionTimedTaskProperties SessionTimedTaskProperties {get; set;}
        [DisplayInputField("ShowSessionDebug")]
        public bool ShowSessionDebug {get;set;}

        // DisplayText and DisplayName both show the inherited StageLabel, so the two always read
        // the same.
        public override string DisplayText => StageLabel;

        public override string DisplayName => StageLabel;

        public override string DisplayStageTypeText => "EFMat Cancellation Task";

  
        // Offers two stimulus sets by hand, each with a spaced display name that differs from its
        // enum name.
        public static List<ValueNamePair> GetStimSet()
        {
            return new List<ValueNamePair>()
            {
                new ValueNamePair((int)EFMatCancellationTaskConfig.StimSetType.DogsAndCats, "Dogs and Cats"),
                new ValueNamePair((int)EFMatCancellationTaskConfig.StimSetType.Letters, "Letters"),
            };
        }
        // Lists thirteen TaskOnlyType choices by hand. Each stimulus set has practice,
        // practice-and-remedial and assessment entries, and None comes first. Enum members left
        // out of this list are not offered.
        public static List<ValueNamePair> GetTaskType()
        {
            return new List<ValueNamePair>()
            {
                new ValueNamePair((int)EFMatCancellationTaskConfig.TaskOnlyType.None, "None"),
                new ValueNamePair((int)EFMatCancellationTaskConfig.TaskOnlyType.DogPractice, "Dog Practice"),
                new ValueNamePair((int)EFMatCancellationTaskConfig.TaskOnlyType.DogPracticeAndRemedial, "Dog Practice and Remedial"),
                new ValueNamePair((int)EFMatCancellationTaskConfig.TaskOnlyType.DogAssessment, "Dog Assessment"),
                new ValueNamePair((int)EFMatCancellationTaskConfig.TaskOnlyType.CatPractice, "Cat Practice"),
                new ValueNamePair((int)EFMatCancellationTaskConfig.TaskOnlyType.CatPracticeAndRemedial, "Cat Practice and Remedial"),
                new ValueNamePair((int)EFMatCancellationTaskConfig.TaskOnlyType.CatAssessment, "Cat Assessment"),
                new ValueNamePair((int)EFMatCancellationTaskConfig.TaskOnlyType.DogsAndCatsPractice, "Dogs and Cats Practice"),
                new ValueNamePair((int)EFMatCancellationTaskConfig.TaskOnlyType.DogsAndCatsPracticeAndRemedial, "Dogs and Cats Practice and Remedial"),
                new ValueNamePair((int)EFMatCancellationTaskConfig.TaskOnlyType.DogsAndCatsAssessment, "Dogs and Cats Assessment"),
                new ValueNamePair((int)EFMatCancellationTaskConfig.TaskOnlyType.LetterPractice, "Letter Practice"),
                new ValueNamePair((int)EFMatCancellationTaskConfig.TaskOnlyType.LetterPracticeAndRemedial, "Letter Practice and Remedial"),
                new ValueNamePair((int)EFMatCancellationTaskConfig.TaskOnlyType.LetterAssessment, "Letter Assessment")
            };
        }

        // Overwrites all eight output properties in a single call and does no checks, so the
        // latest call replaces any earlier results.
        public void NotifyStats(int hitCount, int missCount, int falseAlarmCount, int correctRejectionsCount, float totalHitAccuracy, double concentrationPerformance,double totalPerformance,double totalPerfectRows)
        {
            CancellationHits = hitCount;
            CancellationMisses = missCount;
            CancellationFalseAlarms = falseAlarmCount;
            CancellationCorrectRejections = correctRejectionsCount;
            TotalHitAccuracy = totalHitAccuracy;
            ConcentrationPerformance = concentrationPerformance;
            TotalPerformance = totalPerformance;
            TotalPerfectRows = totalPerfectRows;
        }

        // Type patterns pick the check that matches the runtime type of Algorithm.
        public override bool CurrentValuesValid()
        {
            switch (Algorithm)
            {
                case EFMatCancellationCustomSequences algo:
                    return CustomTrialsValid();
                case EFMatCancellationFixedSequences algo:
                    return FixedTrialsValid();
                case EFMatCancellationLegacySequences algo:
                    // Legacy sequences are accepted without any check of their contents.
                    return true;
                default:
                    // A null Algorithm matches none of the type patterns and lands here, so the
                    // stage is reported invalid.
                    Debug.LogError("No Sequence Generator was selected");
                    return false;
            }
        }

        // Validates the custom generator. It parses twelve text fields into integer lists, then
        // applies three rules in turn: the per-cell minimums of each phase must not total more
        // than 8, each of the nine phase lists must hold exactly three values with none above 8,
        // and each of the three distributions must hold three values totalling 100. It returns
        // false on the first rule that fails.
        private bool CustomTrialsValid()
        {
            // This is only reached from the EFMatCancellationCustomSequences case, so the as-cast
            // here always yields that type.
            EFMatCancellationCustomSequences sequenceData = Algorithm as EFMatCancellationCustomSequences;
            // Values must be separated by exactly a comma followed by a space. With "20,30,50" the
            // whole text stays one token, and int.Parse then throws FormatException instead of the
            // method returning false.
            List<int> DistroNumsPerCell = sequenceData.TargetDistribution?.Split(", ")?.Select(int.Parse)?.ToList();

            List<int> ColorNumsPerCell = sequenceData.ColorFoilDistribution?.Split(", ")?.Select(int.Parse)?.ToList();
            List<int> HardNumsPerCell = sequenceData.HardFoilDistribution?.Split(", ")?.Select(int.Parse)?.ToList();

            // The practice, single and mixed amounts each come as a target list, a colour-foil
            // list and a hard-foil list.
            List<int> PracticeDistroNumsPerCell = sequenceData.PracticeTargetAmount?.Split(", ")?.Select(int.Parse)?.ToList();
            List<int> PracticeHardFoilNumsPerCell = sequenceData.PracticeHardFoilAmount?.Split(", ")?.Select(int.Parse)?.ToList();
            List<int> PracticeColorFoilNumsPerCell = sequenceData.PracticeColorFoilAmount?.Split(", ")?.Select(int.Parse)?.ToList();

            List<int> SingleDistroNumsPerCell = sequenceData.SingleTargetAmount?.Split(", ")?.Select(int.Parse)?.ToList();
            List<int> SingleColorFoilNumsPerCell = sequenceData.SingleColorFoilAmount?.Split(", ")?.Select(int.Parse)?.ToList();
            List<int> SingleHardFoilNumsPerCell = sequenceData.SingleHardFoilAmount?.Split(", ")?.Select(int.Parse)?.ToList();

            List<int> MixedDistroNumsPerCell = sequenceData.MixedTargetAmount?.Split(", ")?.Select(int.Parse)?.ToList();
            List<int> MixedColorFoilNumsPerCell = sequenceData.MixedColorFoilAmount?.Split(", ")?.Select(int.Parse)?.ToList();
            List<int> MixedHardFoilNumsPerCell = sequenceData.MixedHardFoilAmount?.Split(", ")?.Select(int.Parse)?.ToList();

            // Practice Blocks
            List<List<int>> numTargetsPerCell = new List<List<int>> { PracticeDistroNumsPerCell, PracticeColorFoilNumsPerCell, PracticeHardFoilNumsPerCell,
            // Single Blocks 
            SingleDistroNumsPerCell, SingleColorFoilNumsPerCell, SingleHardFoilNumsPerCell,
            // Mixed Blocks
            MixedDistroNumsPerCell, MixedColorFoilNumsPerCell, MixedHardFoilNumsPerCell};

            // For each phase, the smallest target, colour-foil and hard-foil counts are added
            // together. For example, practice targets "2, 3, 4", hard foils "1, 2, 1" and colour
            // foils "3, 3, 3" give 2 + 1 + 3 = 6, which passes; minimums of 4, 3 and 2 give 9 and
            // fail.
            if (PracticeDistroNumsPerCell.Min() + PracticeHardFoilNumsPerCell.Min() + PracticeColorFoilNumsPerCell.Min() > 8 ||
                SingleDistroNumsPerCell.Min() + SingleColorFoilNumsPerCell.Min() + SingleHardFoilNumsPerCell.Min() > 8 ||
                MixedDistroNumsPerCell.Min() + MixedColorFoilNumsPerCell.Min() + MixedHardFoilNumsPerCell.Min() > 8)
            {
                return false;
            }
            // Walks the nine phase lists in the order practice, single, mixed.
            for (int i = 0; i < numTargetsPerCell.Count; i++)
            {
                for (int j = 0; j < numTargetsPerCell[i].Count; j++)
                {
                    // The test does not use j, so the first pass over a list decides its outcome.
                    // A list passes only if it holds exactly three values and none of them exceeds
                    // 8; "2, 9, 1" or "2, 3" returns false.
                    if(numTargetsPerCell[i].Count == 3)
                    if (!numTargetsPerCell[i].Any(num => num > 8))
                        continue;

                    return false;
                }
            }
            // Check for corrupted distributions
            if (DistroNumsPerCell.Sum() != 100 || DistroNumsPerCell.Count != 3)
            {
                return false;
            }
            // The target, colour-foil and hard-foil distributions must each have three entries
            // that total 100. "20, 30, 50" passes, while "20, 30, 40" and "50, 50" fail.
            if (ColorNumsPerCell.Sum() != 100 || ColorNumsPerCell.Count != 3)
            {
                return false;
            }
            if (HardNumsPerCell.Sum() != 100 || HardNumsPerCell.Count != 3)
            {
                return false;
            }
            return true;
        }

        // Validates the fixed generator. Each of the nine sequence fields is split into rows on
        // single spaces, and each row is split into integers on commas. The method returns false
        // as soon as any row holds more than eight numbers. The values themselves are not
        // range-checked here.
        private bool FixedTrialsValid()
        {
            EFMatCancellationFixedSequences sequenceData = Algorithm as EFMatCancellationFixedSequences;

            // Practice Block
            List<string> practiceSeq = sequenceData.TrialSequencesPractice?.Split(" ".ToCharArray())?.ToList();
            // For example, the text "1,2,3 4,5" becomes the rows [1,2,3] and [4,5]. Because the
            // split is on one space character, two spaces in a row produce an empty token, which
            // int.Parse cannot read.
            List<List<int>> practiceSeqList = new List<List<int>>();
            List<string> practiceDogsSeq = sequenceData.TrialSequencesPracticeDogs?.Split(" ".ToCharArray())?.ToList();
            List<List<int>> practiceDogsSeqList = new List<List<int>>();
            List<string> practiceCatsSeq = sequenceData.TrialSequencesPracticeCats?.Split(" ".ToCharArray())?.ToList();
            List<List<int>> practiceCatsSeqList = new List<List<int>>();
            // Remedial
            List<string> remedialSeq = sequenceData.TrialSequencesRemedial?.Split(" ".ToCharArray())?.ToList();
            List<List<int>> remedialSeqList = new List<List<int>>();
            List<string> remedialDogsSeq = sequenceData.TrialSequencesRemedialDogs?.Split(" ".ToCharArray())?.ToList();
            List<List<int>> remedialDogsSeqList = new List<List<int>>();
            List<string> remedialCatsSeq = sequenceData.TrialSequencesRemedialCats?.Split(" ".ToCharArray())?.ToList();
            List<List<int>> remedialCatsSeqList = new List<List<int>>();
            // Single
            List<string> singleDogsSeq = sequenceData.TrialSequencesSingleDogs?.Split(" ".ToCharArray())?.ToList();
            List<List<int>> singleDogsSeqList = new List<List<int>>();
            List<string> singleCatsSeq = sequenceData.TrialSequencesSingleCats?.Split(" ".ToCharArray())?.ToList();
            List<List<int>> singleCatsSeqList = new List<List<int>>();
            // Mixed
            List<string> mixedSeq = sequenceData.TrialSequencesMixed?.Split(" ".ToCharArray())?.ToList();
            List<List<int>> mixedSeqList = new List<List<int>>();


            // Loop through all the strings and convert them back to their ints.
            // Should fail if greater than 8
            for (int i = 0; i < practiceSeq.Count; i++)
            {
                // The limit applies to how many numbers a row holds, not to their values:
                // "1,2,3,4,5,6,7,8" passes, but a row with nine numbers fails.
                practiceSeqList.Add(practiceSeq[i].Split(',')?.Select(int.Parse)?.ToList());
                if (practiceSeqList[i].Count > 8)
                    return false;
            }
            for (int i = 0; i < practiceDogsSeq.Count; i++)
            {
                practiceDogsSeqList.Add(practiceDogsSeq[i].Split(',')?.Select(int.Parse)?.ToList());
                if (practiceDogsSeqList[i].Count > 8)
                    return false;
            }
            for (int i = 0; i < practiceCatsSeq.Count; i++)
            {
                practiceCatsSeqList.Add(practiceCatsSeq[i].Split(',')?.Select(int.Parse)?.ToList());
                if (practiceCatsSeqList[i].Count > 8)
                    return false;
            }
            for (int i = 0; i < remedialSeq.Count; i++)
            {
                remedialSeqList.Add(remedialSeq[i].Split(',')?.Select(int.Parse)?.ToList());
                if (remedialSeqList[i].Count > 8)
                    return false;
            }
            for (int i = 0; i < remedialDogsSeq.Count; i++)
            {
                remedialDogsSeqList.Add(remedialDogsSeq[i].Split(',')?.Select(int.Parse)?.ToList());
                if (remedialDogsSeqList[i].Count > 8)
                    return false;
            }
            for (int i = 0; i < remedialCatsSeq.Count; i++)
            {
                remedialCatsSeqList.Add(remedialCatsSeq[i].Split(',')?.Select(int.Parse)?.ToList());
                if (remedialCatsSeqList[i].Count > 8)
                    return false;
            }

            // The single blocks have separate dog and cat sequences, while the mixed block uses
            // one sequence.
            for (int i = 0; i < singleDogsSeq.Count; i++)
            {
                singleDogsSeqList.Add(singleDogsSeq[i].Split(',')?.Select(int.Parse)?.ToList());
                if (singleDogsSeqList[i].Count > 8)
                    return false;
            }
            for (int i = 0; i < singleCatsSeq.Count; i++)
            {
                singleCatsSeqList.Add(singleCatsSeq[i].Split(',')?.Select(int.Parse)?.ToList());
                if (singleCatsSeqList[i].Count > 8)
                    return false;
            }
            for (int i = 0; i < mixedSeq.Count; i++)
            {
                mixedSeqList.Add(mixedSeq[i].Split(',')?.Select(int.Parse)?.ToList());
                if (mixedSeqList[i].Count > 8)
                    return false;
            }

            // All nine fields have been parsed and every row is within eight entries.
            return true;
        }

        // A plain flag, with its attribute declared among the class attributes above; this class
        // only stores it.
        [DisplayInputField("IncludeFeedbackTimeInReactionTime")]
        public bool IncludeFeedbackTimeInReactionTime { get; set; }
    }
}
