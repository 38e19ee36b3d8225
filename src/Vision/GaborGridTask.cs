using System.Collections.Generic;
using BGC.Audio;
using BGC.Staging;
using BGC.UI.Panels;
using UnityEngine;
using UnityEngine.UI;

namespace Vision
{
    /// <summary>
    /// Base of the gabor screens: measures the panel as a grid of cells one gabor wide, spawns gabor
    /// stimuli into it and clears them, and holds the feedback pieces (coin, cross, sound player).
    /// Positions are in the panel's pixels from its bottom-left corner.
    /// </summary>
    public abstract class GaborGridTask : ModePanel
    {
        [Header("Feedback")]
        [SerializeField] protected GameObject goldCoin;
        [SerializeField] protected GameObject xMark;
        [SerializeField] protected RectTransform feedbackContainer;
        [SerializeField] protected BGCClipPlayer feedbackPlayer;

        /// <summary>
        /// A gabor's side in pixels at full screen size.
        /// </summary>
        protected abstract int GaborPixelSize { get; }
        protected abstract float DefaultContrast { get; }
        protected abstract float DefaultOffset { get; }
        protected abstract float DefaultSpatialFrequency { get; }
        /// <summary>
        /// Cells kept free of distractors around a target.
        /// </summary>
        protected abstract int EXCLUSION_BUFFER_CELL_COUNT { get; }
        /// <summary>
        /// Gabors that may overlap along a contour's length.
        /// </summary>
        protected abstract int OVERLAP_FACTOR { get; }

        /// <summary>
        /// The panel's size in pixels, set by CalculateGrid.
        /// </summary>
        protected float screenWidth;
        protected float screenHeight;
        /// <summary>
        /// The panel's share of the screen along its smaller and its larger side.
        /// </summary>
        protected float minScreenRatio;
        protected float maxScreenRatio;
        protected float cellSize;

        private readonly List<VisualStimulus> spawned = new List<VisualStimulus>();

        /// <summary>
        /// Measures the panel and its cells.
        /// </summary>
        protected void CalculateGrid()
        {
            Rect rect = RectTransform.rect;
            screenWidth = rect.width;
            screenHeight = rect.height;
            float widthRatio = screenWidth / Screen.width;
            float heightRatio = screenHeight / Screen.height;
            minScreenRatio = Mathf.Min(widthRatio, heightRatio);
            maxScreenRatio = Mathf.Max(widthRatio, heightRatio);
            cellSize = GaborPixelSize * minScreenRatio;
        }

        /// <summary>
        /// The box of cells reaching radiusX and radiusY cells out from the centre cell.
        /// </summary>
        protected Bounds GetBoxBounds(in GridLocation centerCell, int radiusX, int radiusY)
        {
            var center = new Vector2((centerCell.column + 0.5f) * cellSize, (centerCell.row + 0.5f) * cellSize);
            return new Bounds(center, new Vector2((2 * radiusX + 1) * cellSize, (2 * radiusY + 1) * cellSize));
        }

        /// <summary>
        /// A new gabor with an image under the parent, with a fresh id.
        /// </summary>
        protected Gabor SpawnGabor(RectTransform parent)
        {
            var gameObject = new GameObject("Gabor", typeof(RectTransform), typeof(Image));
            gameObject.transform.SetParent(parent, false);
            var gabor = gameObject.AddComponent<Gabor>();
            gabor.Id = StaticIdManager.NextId();
            spawned.Add(gabor);
            return gabor;
        }

        protected void InitializeGabor(Gabor gabor, float contrast, float orientation, float offset, float spatialFrequency, bool target)
        {
            gabor.Contrast = contrast;
            gabor.Orientation = orientation;
            gabor.Offset = offset;
            gabor.SpatialFrequency = spatialFrequency;
            gabor.IsTarget = target;
        }

        /// <summary>
        /// Called once a grid gabor has its settings.
        /// </summary>
        protected virtual void FinalizeGabor(Gabor gabor, bool target)
        {
        }

        /// <summary>
        /// Called once a grid distractor has its settings.
        /// </summary>
        protected virtual void FinalizeDistractor(Distractor distractor, bool isStatic)
        {
        }

        /// <summary>
        /// Puts the object at the position, from its anchor.
        /// </summary>
        protected void SetScreenPosition(GameObject gameObject, Vector2 position)
        {
            ((RectTransform)gameObject.transform).anchoredPosition = position;
        }

        /// <summary>
        /// Destroys every stimulus spawned so far.
        /// </summary>
        protected void ClearGabors()
        {
            foreach (VisualStimulus stimulus in spawned)
            {
                if (stimulus != null)
                {
                    Destroy(stimulus.gameObject);
                }
            }
            spawned.Clear();
        }

        public override void FocusAcquired()
        {
        }

        public override void FocusLost()
        {
        }
    }
}
