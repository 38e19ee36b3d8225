using System;
using BGC.Parameters;

namespace SimpleStimulusResponse.PART.StageInfoOptions.TaskTimeConstraintOptions
{
    /// <summary>
    /// A limit on how long the whole task runs; the callback ends the task when the limit is
    /// reached.
    /// </summary>
    public abstract class SimpleStimulusResponseTaskTimeConstraintOptionsBase : CommonPropertyGroup
    {
        protected Action TimeUpCallback { get; private set; }

        public void SetCallback(Action timeUpCallback)
        {
            TimeUpCallback = timeUpCallback;
        }
    }
}
