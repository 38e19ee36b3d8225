using Stimuli;
using TaskPattern;
using TMPro;
using UnityEngine;

namespace XRPsysTrailMaking
{
    /// <summary>
    /// How the trail-making task draws its nodes: font, node diameter in degrees, scale, colours,
    /// scotoma and input options.
    /// </summary>
    public class XRPsysTrailMakingTaskConfig : ITaskConfig
    {
        public TMP_FontAsset Font;
        public float VisualAngleDiameter;
        public float ScaleFactor;
        public Color CanvasBackgroundColor;
        public Color FontColor;
        public Color NodeFillColor;
        public Color NodeOutlineColor;
        public Color CheckpointColor;
        public IXRPsysScotomaProperties ScotomaProperties;
        public IXRPsysTrailMakingInputOptions InputOptions;
    }
}
