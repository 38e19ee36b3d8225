using CoreTP;
using TaskPattern;
using UnityEngine;

namespace NewMuri.Core
{
    /// <summary>
    /// The scene elements a task controller hands to its tasks provider: the task screen's elements,
    /// the elements the instruction screens (tros) are shown in, and an optional provider of extra
    /// elements by key. Tasks derive from it to add their stimulus sets and data assets; a task mode
    /// panel hands it to its bootstrapper as its controller view elements.
    /// </summary>
    public class CoreTaskControllerViewElements : GeneralTaskControllerViewElements, ITaskViewElements
    {
        public CoreTaskViewElements TaskElements;
        public CoreTroActivityViewElements TrosViewElements;

        /// <summary>
        /// A scene component that implements ICoreViewElementsProvider, or none.
        /// </summary>
        [SerializeField] private MonoBehaviour viewElementsProvider;

        public ICoreViewElementsProvider ViewElementsProvider => viewElementsProvider as ICoreViewElementsProvider;
    }
}
