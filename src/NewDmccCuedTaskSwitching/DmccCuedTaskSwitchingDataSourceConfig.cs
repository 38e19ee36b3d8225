/*
 * Settings for the data source: where the trial JSON is found, the timing shared by all trials,
 * and comma-separated index lists that choose trials for each dataset; a null or empty list
 * selects every loaded item.
 */
using NewMuri;
using TaskPattern;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingDataSourceConfig : ITaskDataSourceConfig
  {
    public DatasetSourceAssetSet datasetSourceAssetSet;
    public DmccCuedTaskSwitchingTimingConfig timingConfig;
    public string fixedTrials;
    public string fixedPracticeTrials;
    public string fixedPracticeTrials2;
    public string fixedPracticeTrials3;
    public string datasetId;
    public string trialJsonFile;
  }
}
