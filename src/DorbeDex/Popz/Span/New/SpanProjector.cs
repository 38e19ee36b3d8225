/*
 * Drives one projector in a Unity scene: it spawns a copy of a span stimulus under a stimulus
 * anchor, slides a projection mask in or out, grows or shrinks a static mask, flickers a static
 * sprite, and sets a small screen to one image or a text. The public Toggle methods only set
 * targets and reset timers. FixedUpdate then advances every effect a little on each physics tick,
 * so the animations play out over later ticks rather than inside the call. TurnOffProjection
 * reverses whichever effects are on, and StopProjecting removes the spawned copy and the go sign.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Color = UnityEngine.Color;
using Vector3 = UnityEngine.Vector3;
using Vector4 = UnityEngine.Vector4;

namespace DorbeDex.Popz.Span.New
{
    public class SpanProjector : MonoBehaviour
    {
        [Header("Stop Zone")]
        [SerializeField] private StopZone stopZone;

        [Header("Screen")] 
        [SerializeField] private Canvas screen;
        [SerializeField] private TMP_Text screenText;
        [SerializeField] private Image happy;
        [SerializeField] private Image sad;
        [SerializeField] private Image reverse;

        [Header("Projection")] 
        [SerializeField] private SpriteRenderer projectionStaticRenderer;
        [SerializeField] private Sprite[] staticSprites;

        [SerializeField] private Transform stimulusTransform;
        [SerializeField] private GameObject projectionMask;

        [SerializeField] private GameObject staticMask;
        [SerializeField] private SpriteMask staticSpriteMask;

        [SerializeField] private ComplexSpanBugSwipe complex;
        [SerializeField] private GameObject goSign;

        private NewSpanObject currentProjection;
        private const float projectionTransparency = 1.0f;

        public ComplexSpanBugSwipe Complex => complex;
        
        public StopZone StopZone => stopZone;

        /// <summary>
        /// The mask slide lasts this long at a speed of 1: with a 0.02 s fixed step, the timer
        /// reaches 0.16 after 8 ticks and is pinned to 0.15 on the 9th, which ends the slide.
        /// </summary>
        private readonly float maximumProjectionMaskLerpTime = 0.15f;
        private float projectionMaskLerpSpeed = 1f;

        private bool projectionMaskIsLerping;
        private bool projectionMaskActivated;
        private float projectionMaskLerpTime;
        /// <summary>
        /// Local positions of the projection mask at the shown and hidden ends of its slide; the
        /// hidden position sits 12 units below.
        /// </summary>
        private Vector3 projectionMaskOnPosition = new Vector3(0, 0, 0);
        private Vector3 projectionMaskOffPosition = new Vector3(0, -12, 0);
        
        private readonly float maximumStaticMaskLerpTime = 0.15f;
        private float staticMaskLerpSpeed = 1f;

        private bool staticMaskIsLerping;
        private bool staticMaskActivated;
        private float staticMaskLerpTime;

        /// <summary>
        /// Static mask scale and alpha cutoff at the on and off ends: off is a near-zero scale with
        /// cutoff 1, and on is full size with cutoff 0.2.
        /// </summary>
        private float staticMaskOnScale = 1.9852f;
        private float staticMaskOffScale = 0.0001f;

        private float staticMaskOnAlphaCutoff = 0.2f;
        private float staticMaskOffAlphaCutoff = 1f;

        private bool staticActive;
        private float totalTimeStaticActive;

        private float maximumStaticAlpha = 0.25f;
        private float maximumStaticFrameTimeLimit = 0.15f;
        private float staticFrameTimeLimit;
        private float currentStaticFrameTime;
        private int currentStaticFrameIndex;

        public bool IsActive { get; private set; }

        public SpanManager.ComplexMovementDirection ComplexMovementDirection { get; private set; }
        
        /// <summary>
        /// Order matters here: SwipingStaticMask runs after SlerpStaticMask, so while the swipe is
        /// active its alpha cutoff overwrites the one the static mask animation just set. Inside
        /// FixedUpdate, Time.deltaTime gives the fixed step.
        /// </summary>
        private void FixedUpdate() 
        {
            CycleStaticFrames();
            SlerpProjectionMask();
            SlerpStaticMask();
            SwipingStaticMask();
        }

        private void SwipingStaticMask()
        {
            if (complex.IsActive)
            {
                // Maps swipe progress onto the cutoff range from 1 down to 0.2: with a magnitude
                // of 0.5, the scale is 0.5 × 0.8 = 0.4 and the cutoff becomes 0.6.
                float magnitudeOfSwipe = complex.MagnitudeOfSwipePercentage;
                float totalStaticAlphaDistance = staticMaskOffAlphaCutoff - staticMaskOnAlphaCutoff;
                float swipeScale = magnitudeOfSwipe * totalStaticAlphaDistance;
                float modifiedMaskAlphaCutoff = staticMaskOffAlphaCutoff - swipeScale;
                staticSpriteMask.alphaCutoff = modifiedMaskAlphaCutoff;
            }
        }

        public void ToggleProjectionMask(bool toggle)
        {
            IsActive = toggle;
            projectionMaskIsLerping = true;
            projectionMaskActivated = toggle;
            projectionMaskLerpTime = 0;
        }

        private void SlerpProjectionMask()
        {
            if (!projectionMaskIsLerping)
            {
                return;
            }

            if (projectionMaskLerpTime < maximumProjectionMaskLerpTime)
            {
                // This step may carry the timer past the maximum; Vector3.Lerp clamps its fraction
                // to 1, and the next tick pins the timer and stops the slide.
                projectionMaskLerpTime += projectionMaskLerpSpeed * Time.deltaTime;
            }
            else
            {
                projectionMaskLerpTime = maximumProjectionMaskLerpTime;
                projectionMaskIsLerping = false;
            }

            Vector3 positionOn = projectionMaskOnPosition;
            Vector3 positionOff = projectionMaskOffPosition;

            // Both branches use the same fraction and only swap the ends, so toggling mid-slide
            // restarts from the far end rather than from the current position.
            switch (projectionMaskActivated)
            {
                case true:
                    projectionMask.transform.localPosition = Vector3.Lerp(positionOff, positionOn,
                        projectionMaskLerpTime / maximumProjectionMaskLerpTime);
                    break;
                default:
                    projectionMask.transform.localPosition = Vector3.Lerp(positionOn, positionOff,
                        projectionMaskLerpTime / maximumProjectionMaskLerpTime);
                    break;
            }
        }
        
        public void ToggleStaticMask(bool toggle)
        {
            staticMaskIsLerping = true;
            staticMaskActivated = toggle;
            staticMaskLerpTime = 0;
        }
        
        private void SlerpStaticMask()
        {
            if (!staticMaskIsLerping)
            {
                return;
            }

            if (staticMaskLerpTime < maximumStaticMaskLerpTime)
            {
                staticMaskLerpTime += staticMaskLerpSpeed * Time.deltaTime;
            }
            else
            {
                staticMaskLerpTime = maximumStaticMaskLerpTime;
                staticMaskIsLerping = false;
            }

            // Scale and cutoff move together: turning on grows the scale from 0.0001 to 1.9852
            // while the cutoff drops from 1 to 0.2, and turning off runs both back.
            switch (staticMaskActivated)
            {
                case true:
                    float newScaleOn = Mathf.Lerp(staticMaskOffScale, staticMaskOnScale,
                        staticMaskLerpTime / maximumStaticMaskLerpTime);
                    staticMask.transform.localScale = new Vector3(newScaleOn, newScaleOn, newScaleOn);
                    
                    float maskAlphaOn = Mathf.Lerp(staticMaskOffAlphaCutoff, staticMaskOnAlphaCutoff,
                        staticMaskLerpTime / maximumStaticMaskLerpTime);
                    staticSpriteMask.alphaCutoff = maskAlphaOn;
                    break;
                
                default:
                    float newScaleOff = Mathf.Lerp(staticMaskOnScale, staticMaskOffScale,
                        staticMaskLerpTime / maximumStaticMaskLerpTime);
                    staticMask.transform.localScale = new Vector3(newScaleOff, newScaleOff, newScaleOff);
                    
                    float maskAlphaOff = Mathf.Lerp(staticMaskOnAlphaCutoff, staticMaskOffAlphaCutoff,
                        staticMaskLerpTime / maximumStaticMaskLerpTime);
                    staticSpriteMask.alphaCutoff = maskAlphaOff;
                    break;
            }
        }

        public void ToggleStatic(bool toggle)
        {
            // The frame delay is not reset here, so the first tick after turning on waits out
            // whatever delay the previous run ended with, or none on first use.
            staticActive = toggle;
            currentStaticFrameTime = 0f;
            totalTimeStaticActive = 0;
        }

        private void CycleStaticFrames()
        {
            if (!staticActive)
            {
                return;
            }
            
            // Delay before next frame
            if (currentStaticFrameTime < staticFrameTimeLimit)
            {
                // Total active time grows only on waiting ticks, so the tick that swaps a frame
                // adds nothing to it.
                currentStaticFrameTime += Time.deltaTime;
                totalTimeStaticActive += Time.deltaTime;
                return;
            }
            
            // If we're here, switch the frame
            if (currentStaticFrameIndex < staticSprites.Length - 1)
            {
                // Wraps to the first sprite after the last; staticSprites needs at least one
                // entry, since index 0 is read even when the array is empty.
                currentStaticFrameIndex++;
            }
            else
            {
                currentStaticFrameIndex = 0;
            }

            projectionStaticRenderer.sprite = staticSprites[currentStaticFrameIndex];
            // Alpha rises with active time: 0.5 s gives 0.1, and it caps at 0.25 from 1.25 s on.
            projectionStaticRenderer.color = new Color(projectionStaticRenderer.color.r, 
                projectionStaticRenderer.color.g,
                projectionStaticRenderer.color.b,
                Mathf.Clamp(totalTimeStaticActive / 5f, 0, maximumStaticAlpha));

            // The delay shrinks as static runs longer: at 0.1 s total, 0.03 / 0.1 = 0.3 is clamped
            // to 0.15, and at 1 s it is 0.03 s. A total of 0 gives infinity, which the clamp also
            // turns into 0.15.
            staticFrameTimeLimit = Mathf.Clamp(0.03f / totalTimeStaticActive, 0f, maximumStaticFrameTimeLimit);
            
            currentStaticFrameTime = 0;
        }
        
        public Transform StimulusTransform => stimulusTransform;

        public void ProjectSpanObject(NewSpanObject spanObject, bool showReverseSymbol)
        {
            // The copy is parented to the stimulus anchor, and its reference is kept so
            // StopProjecting can destroy it; the source object itself is not changed.
            currentProjection = Instantiate(spanObject, stimulusTransform);
            
            // Forces every sprite in the copy to full opacity while keeping its colour.
            foreach (SpriteRenderer alteredPart in currentProjection.GetComponentsInChildren<SpriteRenderer>())
            {
                Color alteredColor = alteredPart.color;
                Color newColor = new Vector4(alteredColor.r, alteredColor.g, alteredColor.b, projectionTransparency);
                alteredPart.color = newColor;
            }

            if (showReverseSymbol)
            {
                ShowImageOnScreen(ScreenImage.Reverse, "?");
            }
        }

        public void ProjectGoSign()
        {
            goSign.SetActive(true);
        }
        
        // Destroy present symbol
        public void StopProjecting()
        {
            // Uses Unity's object test, so a projection already destroyed elsewhere is skipped, as
            // is a null one.
            if (currentProjection)
            {
                Destroy(currentProjection.gameObject);
            }
            
            goSign.SetActive(false);
        }

        // Turn off projectors
        public void TurnOffProjection()
        {
            // Only effects that are on get reversed, so ones already off do not restart their
            // animation; turning the mask off also clears IsActive.
            if (projectionMaskActivated)
            {
                ToggleProjectionMask(false);
            }

            if (staticMaskActivated)
            {
                ToggleStaticMask(false);
            }
            
            if (staticActive)
            {
                ToggleStatic(false);
            }
        }

        // Show Text or image on screen
        public enum ScreenImage
        {
            None,
            Happy,
            Sad,
            Text,
            Reverse,
            MAX
        }

        public void ShowImageOnScreen(ScreenImage screenImage, string text = "?")
        {
            // Hides all four elements first, so at most one is shown; None leaves the screen
            // blank, and MAX falls through to the log.
            screenText.gameObject.SetActive(false);
            happy.gameObject.SetActive(false);
            sad.gameObject.SetActive(false);
            reverse.gameObject.SetActive(false);
            
            switch (screenImage)
            {
                case ScreenImage.Happy:
                    happy.gameObject.SetActive(true);
                    break;
                case ScreenImage.Sad:
                    sad.gameObject.SetActive(true);
                    break;
                case ScreenImage.Text:
                    screenText.gameObject.SetActive(true);
                    screenText.text = text;
                    break;
                case ScreenImage.Reverse:
                    reverse.gameObject.SetActive(true);
                    break;
                case ScreenImage.None:
                    break;
                default:
                    Debug.Log($"Unrecognized ScreenImage {screenImage}");
                    break;
            }
        }
    }
}
