// Stand-in for UnityEngine.Canvas, CanvasGroup and CanvasRenderer (Unity engine): UI roots and group settings kept as state; nothing is drawn.
namespace UnityEngine
{
    /// <summary>How a Canvas is placed: over the screen, in front of a camera, or in the world.</summary>
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    /// <summary>Root of a UI tree.</summary>
    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; } = RenderMode.ScreenSpaceOverlay;

        /// <summary>UI units to screen pixels; 1 unless a scaler sets it.</summary>
        public float scaleFactor { get; set; } = 1f;

        public Camera worldCamera { get; set; }
    }

    /// <summary>Alpha and input settings shared by a UI subtree; the UI stand-ins read interactable and blocksRaycasts.</summary>
    public class CanvasGroup : Behaviour
    {
        private float _alpha = 1f;

        public float alpha { get => _alpha; set => _alpha = Mathf.Clamp01(value); }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    /// <summary>Per-element draw data of a UI graphic; nothing to keep here since nothing is drawn.</summary>
    public class CanvasRenderer : Component
    {
    }
}
