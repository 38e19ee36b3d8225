/*
 * Builds a tutorial run by swapping in the tutorial task, the tutorial stimulus and response
 * views, and a tutorial runner configured with the single key "cued_proactive-01". The choice of
 * dataset and every other step is left to the inherited assessment builder.
 */
using CoreTP;
using Newtonsoft.Json;
using NewMuri;
using NewMuri.Core;
using NewMuriHub;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingTutorial2TaskBuilder : DmccCuedTaskSwitchingAssessmentTaskBuilder
  {
    protected override CoreGeneralTaskBuilder BaseBuilder()
    {
      // Only forwards to the base builder and adds nothing.
      return base.BaseBuilder();
    }
    protected override TaskPattern.GeneralTask UseTask()
    {
      return new MuriTutorialTask();
    }
    protected override TaskPattern.GeneralTaskView UseStimulusView()
    {
      return new MuriTutorialStimulusView();
    }
    protected override TaskPattern.GeneralTaskResponseView UseResponseView()
    {
      return new MuriTutorialResponseView();
    }
    protected override ICoreTaskTros UseCoreTaskTros()
    {
      return new MuriTutorialTros();
    }
    protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
    {
      return new MuriTutorialsTrosConfig()
      {
        tutorialKeys = new[]
        {
          "cued_proactive-01",
        },
      };
    }
  }
}
