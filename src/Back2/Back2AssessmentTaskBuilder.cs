/*
 * Builds the main Back2 task. It extends the base build by storing the data source, the dataset
 * and the first stimulus set in the task config. It then attaches an item configurator and its
 * config, and uses a tutorial Tros keyed "task". Because UseDataset is virtual, a subclass
 * switches datasets by overriding it alone.
 */
using DG.Tweening;
using UnityEngine;
using JalvotiaTutorialTros = NewMuri.MuriTutorialTros;
using JalvotiaTutorialsTrosConfig = NewMuri.MuriTutorialsTrosConfig;
using TaskPattern;
using NewMuri.Core;
using NewBack2;

namespace Back2
{
    public class Back2AssessmentTaskBuilder: Back2BaseTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder b = base.BaseBuilder();
            // Order matters: UseDataset is given dataSource, and ItemConfiguratorConfig reads the
            // dataset and the stimulusSet set here.
            _taskConfig.dataSource      = _dataSource;
            _taskConfig.dataset         = UseDataset(_taskConfig.dataSource);
            _taskConfig.stimulusSet     = ((Back2TaskControllerViewElements)_viewElements).stimulusSets[0];
            b.SetTaskConfig(_taskConfig);
            string key = "";
            b.SetItemConfigurator(ItemConfiguratorWithKey(key));
            b.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));
            return b;
        }

        protected override Back2Dataset UseDataset(Back2DataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }


        protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }

        protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new JalvotiaTutorialsTrosConfig() {
                tutorialKeys = new string[] {"task"}
            };
        }
    }
}
