/*
 * Builds the practice task exactly as EFMatCorsiPracticeTaskBuilder does, except that all four
 * task-intro hooks return null.
 */
using EFMat;
using TaskPattern;
using UnityEngine;

namespace EFMatCorsi
{
    public class EFMatCorsiPracticeOnlyTaskBuilder : EFMatCorsiPracticeTaskBuilder
    {
        protected override ITaskActivity UseTaskIntro()
        {
            return null;
        }

        protected override ITaskActivityConfig UseTaskIntroConfig()
        {
            return null;
        }

        protected override ITaskView UseTaskIntroView()
        {
            return null;
        }

        protected override ITaskViewElements UseTaskIntroViewElements()
        {
            return null;
        }
    }
}
