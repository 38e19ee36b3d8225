using NewMuri.Core;
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// Settings of one cued task switching stage. The tasks provider gives each phase builder a
  /// shallow copy, on which the builder sets dataSource, dataset and stimulusSet.
  /// </summary>
  public class DmccCuedTaskSwitchingTaskConfig : CoreTaskConfig, ITaskTimingConfigSource, ICoreTaskLoggingMetaSource
  {
    public DmccCuedTaskSwitchingDataSource dataSource;
    public DmccCuedTaskSwitchingDataset dataset;
    public DmccCuedTaskSwitchingStimulusSet stimulusSet;

    /// <summary>
    /// Takes precedence over every other flag: only the scripted new tutorial is built.
    /// </summary>
    public bool enableNewTutorial;
    /// <summary>
    /// When set, only the task-only phase is built and the phase flags below are ignored.
    /// </summary>
    public bool taskOnly;
    /// <summary>
    /// The three rounds (baseline, proactive, reactive) of tutorial, practice and remedial, in
    /// this order, before the assessment. A remedial phase runs only after a failed practice.
    /// </summary>
    public bool enableTutorial;
    public bool enablePractice;
    public bool enableRemedial;
    public bool enableTutorial2;
    public bool enablePractice2;
    public bool enableRemedial2;
    public bool enableTutorial3;
    public bool enablePractice3;
    public bool enableRemedial3;
    public bool enableAssessment;

    /// <summary>
    /// Key of the trial file in the scene's dataset asset set.
    /// </summary>
    public string datasetId;
    /// <summary>
    /// Path of a trial file to read instead of the dataset asset; empty for none.
    /// </summary>
    public string trialJsonFile;

    /// <summary>
    /// Comma-separated zero-based trial indices; empty runs every trial in file order. Each
    /// practice list also serves the remedial phase of its round.
    /// </summary>
    public string fixedTrials;
    public string fixedPracticeTrials;
    public string fixedPracticeTrials2;
    public string fixedPracticeTrials3;

    public ICoreTaskLoggingMeta LoggingMeta { get; set; }
    /// <summary>
    /// Expected to hold a DmccCuedTaskSwitchingTimingConfig.
    /// </summary>
    public ITaskTimingConfig TimingConfig { get; set; }
    /// <summary>
    /// Null answers by tap only.
    /// </summary>
    public GeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
  }
}
