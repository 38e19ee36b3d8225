/*
 * Unity component holding the task's scene references: task view elements, a container transform
 * and a dataset source asset set.
 */
using TaskPattern;
using TMPro;
using UnityEngine;

namespace PolyRules
{
    public class PolyRulesTaskControllerViewElements : GeneralTaskControllerViewElements, ITaskViewElements
    {
        [field:SerializeField]
        public PolyRulesTaskViewElements TaskViewElements { get; private set; }

        public Transform container;

        public NewMuri.DatasetSourceAssetSet dataSourceAsset;
        
        void Awake()
        {
        }
    }
}
