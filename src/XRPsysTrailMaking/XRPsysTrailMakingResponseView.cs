using System.Collections.Generic;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace XRPsysTrailMaking
{
    /// <summary>
    /// The trail's nodes, one button each named "node" and its label, under the scene's view; a tap
    /// answers with the node's index in the trail.
    /// </summary>
    public class XRPsysTrailMakingResponseView : GeneralTaskResponseView
    {
        private readonly List<Button> nodeButtons = new List<Button>();

        /// <summary>
        /// Puts up one button for each node label, once.
        /// </summary>
        public void ShowNodes(IEnumerable<string> labels)
        {
            if (nodeButtons.Count > 0)
            {
                return;
            }
            foreach (string label in labels)
            {
                var node = new GameObject("node" + label, typeof(Button));
                node.transform.SetParent(((Component)Elements).transform, false);
                nodeButtons.Add(node.GetComponent<Button>());
            }
        }

        protected override void AddListeners()
        {
            RemoveListeners();
            for (int i = 0; i < nodeButtons.Count; i++)
            {
                int index = i;
                nodeButtons[i].onClick.AddListener(() => TappedButton(index));
            }
        }

        protected override void RemoveListeners()
        {
            nodeButtons.ForEach(button => button.onClick.RemoveAllListeners());
        }

        protected override bool DoDismiss()
        {
            nodeButtons.ForEach(button => Object.Destroy(button.gameObject));
            nodeButtons.Clear();
            return false;
        }
    }
}
