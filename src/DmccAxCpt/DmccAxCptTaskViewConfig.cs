using UnityEngine;
using LeTai.Asset.TranslucentImage;
using BRARIZO_AssetManaging;
using BRARIZO_GeneralTaskPattern;
using BRARIZO_RoutedScripting;
using TaskPattern;

namespace DmccAxCpt
{
    /// <summary>
    /// View options for the task container.
    /// </summary>
    public class DmccAxCptTaskViewConfig: ITaskViewConfig
    {
        public bool includeProgess;
    }
}
