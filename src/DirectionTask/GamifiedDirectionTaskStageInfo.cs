/*
 * Extends the direction stage info with a group of game settings and reports its own task type.
 */
using BGC.Parameters;
using Stimuli;

namespace DirectionTask
{
    /// <summary>
    /// A direction assessment played in the runner game scene.
    /// </summary>
    [PropertyChoiceTitle("Gamified Direction", "GamifiedDirectionTask")]
    public class GamifiedDirectionTaskStageInfo : DirectionTaskStageInfo, IGamifiedTaskStageInfo
    {
        /// <summary>
        /// The attribute adds RunnerGamifiedPropertyGroup to the types this group can be set to.
        /// </summary>
        [PropertyGroupTitle("Game Properties")]
        [AppendSelection(typeof(RunnerGamifiedPropertyGroup))]
        public IGamifiedPropertyGroup GamifiedProperties { get; set; }

        /// <summary>
        /// Overrides the base stage's task type so this stage reports GamifiedDirectionTask.
        /// </summary>
        public override TaskType GetTaskType() => TaskType.GamifiedDirectionTask;
    }
}
