using System;
using UnityEngine;

namespace Stimuli
{
    /// <summary>
    /// A plot of a stimulus sound, drawn as widgets. The stimulus rendering is not in this fragment.
    /// </summary>
    public class StimulusGraphic
    {
        public void PopulateWidget(GameObject widgetArea) => throw new NotSupportedException("StimulusGraphic.PopulateWidget");
    }
}
