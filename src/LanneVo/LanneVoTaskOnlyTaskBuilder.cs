/*
 * Assessment build with LanneVoTaskOnlyTask and the "default" dataset. Both tros hooks return
 * null, so no tutorial keys are configured.
 */
using TaskPattern;
using CoreTP;
using NewMuri.Core;
using NewMuri;
using NewLanneVo;

namespace LanneVo
{
    public class LanneVoTaskOnlyTaskBuilder : LanneVoAssessmentTaskBuilder
    {
        protected override GeneralTask UseTask() { return new LanneVoTaskOnlyTask(); }
        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource) { return dataSource.DatasetWithKey("default"); }
        protected override ICoreTaskTros UseCoreTaskTros() { return null; }
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() { return null; }
    }
}
