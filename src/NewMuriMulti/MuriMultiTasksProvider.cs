/*
 * Builds the ordered task list for a session. It first creates the one data source that every
 * builder shares. It then adds a tutorial task for each enabled flag in a fixed order. Finally it
 * adds the main tasks chosen by the taskOnly flag and the fixed-trial strings. Every builder gets
 * the same data source and view elements and a config passed through ShallowCloneConfig.
 */
using System.Collections.Generic;
using NewMuri.Core;
using TaskPattern;
using CoreTP;

namespace NewMuriMulti
{
public class MuriMultiTasksProvider : CoreTasksProvider
{

    /** PUBLIC **/
    public MuriMultiDataSource DataSource { get; set; }

    public override void BuildTasks()
    {
      _tasks = new List<ITask>();

      // Must come before any Build call, because ConfigureBuilder hands this DataSource to each
      // builder.
      CreateDataSource();

      BuildTutorials ();

      if (_taskConfig.taskOnly) {
        // With taskOnly set: both practice strings equal to "" gives the task-only task; a
        // practice string set with fixedTrials equal to "" gives practice then remedial; otherwise
        // task-only. A null string does not equal "", so null falls through to the later branches.
        if (_taskConfig.fixedPracticeTrials == "" && _taskConfig.fixedPracticeTrials2 == "") {
          BuildTaskOnly ();
        } else if (_taskConfig.fixedTrials == "") {
          BuildPractice ();
          BuildRemedial ();
        } else {
          BuildTaskOnly ();
        }
      } else {
        // Outside task-only mode, only tutorials are built unless enableAssessment is set.
        if (_taskConfig.enableAssessment) {
          BuildAssessment ();
        }
      }
      }

      /** PRIVATE **/

      private MuriMultiTaskConfig _taskConfig
      {
          get { return TaskConfig as MuriMultiTaskConfig; }
      }

      Dictionary<int, bool> tutorialSelection;
      private void BuildTutorials()
      {
          // The key is the selector passed to MuriMultiSelectedTutorialTaskBuilder. For example,
          // enablePractice maps to 3, which gives the edge tutorial keys rather than a practice
          // task.
          tutorialSelection = new Dictionary<int, bool> {
                  {1, _taskConfig.enableTutorial},
                  {2, _taskConfig.enableTutorial2},
                  {3, _taskConfig.enablePractice},
                  {4, _taskConfig.enablePractice2},
                  {5, _taskConfig.enableRemedial},
                  {6, _taskConfig.enableRemedial2},
          };

          // Walks keys 1 through Count in order, so the keys must stay contiguous from 1, and task
          // order follows key order.
          for (int i = 1; i < tutorialSelection.Count + 1; i++)
          {
              if (tutorialSelection[i])
              {
                  BuildSelectedTutorial(i);
              }
          }
      }

      private void BuildTaskOnly() {
        BuildTask(new MuriMultiTaskOnlyTaskBuilder());
      }

      private void BuildPractice()
      {
          BuildTask(new MuriMultiPracticeTaskBuilder());
      }

      private void BuildRemedial()
      {
          BuildTask(new MuriMultiRemedialTaskBuilder());
      }

      private void BuildAssessment()
      {
          BuildTask(new MuriMultiAssessmentTaskBuilder());
      }

      private void BuildSelectedTutorial(int selectedTutorial)
      {
          BuildTask(new MuriMultiSelectedTutorialTaskBuilder(selectedTutorial));
      }

      private void BuildTask(CoreTaskBuilder builder)
      {
          Tasks.Add(ConfigureBuilder(builder).BuildTask());
      }

      protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
      {
      builder.DataSource = DataSource;
      // ShallowCloneConfig is virtual, so a subclass can change how each builder's config is
      // produced.
      builder.TaskConfig = ShallowCloneConfig (_taskConfig);
      builder.ViewElements = ViewElements;
      builder.BuilderConfig = null;
      return builder;
      }

      /// <summary>
      /// Virtual so a subclass can supply a different data source. It copies the dataset id, the
      /// fixed-trial strings, the timing config and the JSON file from the task config.
      /// </summary>
      protected virtual void CreateDataSource()
      {
      MuriMultiDataSource dataSource = new MuriMultiDataSource();
      dataSource.Configure(new MuriMultiDataSourceConfig
        {
              datasetId = _taskConfig.datasetId,
              datasetSourceAssetSet = (ViewElements as MuriMultiTaskControllerViewElements).datasetSourceAssetSet,
              timingConfig = _taskConfig.TimingConfig as MuriMultiTimingConfig,
              fixedTrials = _taskConfig.fixedTrials,
              fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
              fixedPractice2Trials = _taskConfig.fixedPracticeTrials2,
              trialJsonFile = _taskConfig.trialJsonFile
          });
      DataSource = dataSource;
      }

      protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg) {
      return CoreTPCloneUtil.CtpShallowClone<CoreTaskConfig> (taskConfg);
      }
      }
}
