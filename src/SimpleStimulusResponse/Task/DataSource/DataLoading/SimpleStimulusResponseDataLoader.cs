using System;
using SimpleStimulusResponse.Task.DataSource.DataAccessor;
using UnityEngine;

namespace SimpleStimulusResponse.Task.DataSource.DataLoading
{
    /// <summary>
    /// The scene component that loads a simple stimulus-response task's downloaded data. The
    /// data's layout and its reading (header, trial lists, the assets the asset packs are built
    /// from) are not in this fragment, so loading is not supported.
    /// </summary>
    public class SimpleStimulusResponseDataLoader : MonoBehaviour
    {
        public SimpleStimulusResponseDataLoaderConfig Config { get; private set; }

        public void SetConfig(SimpleStimulusResponseDataLoaderConfig config)
        {
            Config = config;
        }

        public ISimpleStimulusResponseTaskDataAccessor LoadExtraData(string folderPath) => throw new NotSupportedException("SimpleStimulusResponseDataLoader.LoadExtraData");
    }
}
