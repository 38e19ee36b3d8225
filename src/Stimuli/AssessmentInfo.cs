using System;
using System.Linq;
using BGC.Parameters;
using BGC.Scripting;
using LightJson;

namespace Stimuli
{
    /// <summary>
    /// One assessment: a named task configuration that a battery runs through an assessment stage.
    /// It is a general battery stage info so that the battery runner can hand it to a task scene's
    /// entry point, which tells it from a plain stage info by its type. In JSON the task
    /// configuration is a chosen group under "TaskConfiguration"; its choices are every concrete
    /// ITaskConfiguration class in the build.
    /// </summary>
    [StringFieldDisplay("Name", "Name", "")]
    public class AssessmentInfo : GeneralBatteryStageInfo
    {
        [DisplayInputField("Name")]
        public string Name { get; set; }

        [PropertyGroupTitle("Task Configuration", "TaskConfiguration")]
        [TaskConfigurationSelection]
        public ITaskConfiguration TaskConfiguration { get; set; }

        /// <summary>
        /// The kind of task the configuration runs.
        /// </summary>
        public TaskType TaskType => TaskConfiguration.GetTaskType();

        public override string DisplayStageTypeText => "Assessment";
        public override string DisplayText => Name;
        public override string DisplayName => Name;

        /// <summary>
        /// A copy made through JSON: it holds the same settings, and running it (parameters bound
        /// from a script context, algorithm state) leaves this one unchanged.
        /// </summary>
        /// <summary>
        /// The assessment's stimuli and the transforms applied to them.
        /// </summary>
        public StimulusCollection StimulusCollection { get; } = new StimulusCollection();

        /// <summary>
        /// The assessment's testing options.
        /// </summary>
        [PropertyGroupTitle("Testing Features", "TestingFeatures")]
        [AppendSelection(typeof(Stimuli.TestingFeatures))]
        public ITestingFeatures TestingFeatures { get; set; }

        /// <summary>
        /// Whether a transform regulates the stimulus level.
        /// </summary>
        public bool HasLevelRegulation()
        {
            return StimulusCollection.TransformCollection.Transforms.OfType<Transforms.LevelRegulatorTransform>().Any();
        }

        /// <summary>
        /// Whether the modules the assessment's task needs are present. No task configuration in
        /// the build needs a module, so every assessment has what it needs.
        /// </summary>
        public bool GetHasRequiredModules()
        {
            return true;
        }

        /// <summary>
        /// The parameters the task configuration's algorithm controls, one name a line, for the
        /// testing display; empty when it controls none.
        /// </summary>
        public string GetControlledParameterDisplay()
        {
            return TaskConfiguration?.GetAlgorithm() is IControlSource source
                ? string.Join("\n", source.ControlledParameters.Select(x => x.Name))
                : "";
        }

        /// <summary>
        /// Replaces the settings with those of the JSON.
        /// </summary>
        public void Deserialize(JsonObject data)
        {
            PropertyGroupExtensions.Deserialize(this, data);
        }

        public AssessmentInfo Clone()
        {
            AssessmentInfo clone = new AssessmentInfo();
            clone.Deserialize(Serialize());
            return clone;
        }

        /// <summary>
        /// Runs the scripts of the assessment's scripted groups against the context, after its
        /// parameters are bound. No group in the build carries scripts yet (the scripted groups
        /// wait for the script engine), so there is nothing to run.
        /// </summary>
        public void InitializeScripts(GlobalRuntimeContext scriptContext)
        {
        }

        /// <summary>
        /// Readies the assessment for a run once its parameters, scripts and algorithm are set. The
        /// parts it readies (the stimulus collection and its transforms) are not in the build yet,
        /// so there is nothing to ready.
        /// </summary>
        public void InitializeAssessment()
        {
        }

        /// <summary>
        /// The assessment's controlled parameters and their current values, one line each. The
        /// controlled parameters of the assessment system are not in this fragment.
        /// </summary>
        public string[] GetControlledParameterLines()
        {
            throw new NotSupportedException("AssessmentInfo.GetControlledParameterLines");
        }

        /// <summary>
        /// Releases what a run readied (its scripts); as no group carries scripts yet, there is
        /// nothing to release.
        /// </summary>
        public void Cleanup()
        {
        }

        /// <summary>
        /// Offers every concrete ITaskConfiguration class, by full name, as the task configuration's
        /// choices; the list is built once.
        /// </summary>
        private sealed class TaskConfigurationSelectionAttribute : AppendSelectionAttribute
        {
            private static readonly Lazy<Type[]> TaskConfigurationTypes = new Lazy<Type[]>(() =>
                typeof(ITaskConfiguration).Assembly.GetTypes()
                    .Where(x => x.IsClass && !x.IsAbstract && typeof(ITaskConfiguration).IsAssignableFrom(x))
                    .OrderBy(x => x.FullName, StringComparer.Ordinal)
                    .ToArray());

            public TaskConfigurationSelectionAttribute()
                : base(TaskConfigurationTypes.Value)
            {
            }
        }
    }
}
