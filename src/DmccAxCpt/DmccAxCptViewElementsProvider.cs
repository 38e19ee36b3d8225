using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace DmccAxCpt
{
    /// <summary>
    /// The AX-CPT screen's trial element views by key: "mw", the mind-wandering question.
    /// </summary>
    public class DmccAxCptViewElementsProvider : MonoBehaviour, ICoreViewElementsProvider
    {
        public MindWanderingViewElements mw;

        public ITaskViewElements ViewElementsWithKey(string key)
        {
            return key == "mw" ? mw : null;
        }
    }
}
