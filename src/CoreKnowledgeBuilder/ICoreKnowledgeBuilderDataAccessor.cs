using System.Collections.Generic;
using UnityEngine;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// The questions grouped by level, and the question pictures by picture number.
    /// </summary>
    public interface ICoreKnowledgeBuilderDataAccessor
    {
        Dictionary<int, List<CoreKnowledgeBuilderTrialRecord>> questions { get; }
        Dictionary<string, Texture2D> DownloadedImages { get; }
    }
}
