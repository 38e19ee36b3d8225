/*
 * Same build as practice, including the sequence sized to the trial count, but with
 * LanneVoRemedialTask, the "remedial" dataset and the tutorial key "remedial".
 */
using TaskPattern;
using CoreTP;
using NewMuri.Core;
using NewMuri;
using NewLanneVo;

namespace LanneVo
{
    public class LanneVoRemedialTaskBuilder : LanneVoPracticeTaskBuilder
    {
        protected override GeneralTask UseTask() { return new LanneVoRemedialTask(); }
        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource) { return dataSource.DatasetWithKey("remedial"); }
        protected override ICoreTaskTros UseCoreTaskTros() { return new MuriTutorialTros(); }
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig tutorialConfig = new MuriTutorialsTrosConfig();
            tutorialConfig.tutorialKeys = new string[]{"remedial"};
            return tutorialConfig;
        }
    }
}
