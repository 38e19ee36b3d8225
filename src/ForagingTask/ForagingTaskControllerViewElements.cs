using NewMuri;
using TaskPattern;

namespace ForagingTask
{
    /// <summary>
    /// The foraging scene's view, with the dataset assets the task's datasets come from.
    /// </summary>
    public class ForagingTaskControllerViewElements : GeneralTaskControllerViewElements, ITaskViewElements
    {
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}
