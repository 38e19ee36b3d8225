/*
 * Scales this object so a column of response buttons, padded above and below, fills the given
 * screen height, then sets the x of the screenSizeAdjuster object. Work happens only when
 * AdjustForScreenSize receives a camera. oldLeft carries the resulting x from one call to the
 * next.
 */
using UnityEngine;
using BGC.Audio;
using BGC.IO;
using TaskPattern;
using BGC.Utility;

namespace EFMatFluency
{
    public class TrialScreenSizeAdjuster : MonoBehaviour, IDynamicScreenAdjustable
    {
        [SerializeField] private float _itemWidth = 1.8f;

        [SerializeField] private float _itemHeight;
        [SerializeField] private Transform farRightResponseButton;
        [SerializeField] private Transform farLeftResponseButton;
        [SerializeField] private float _margin = .5f;
        [SerializeField] private GameObject screenSizeAdjuster;
        [SerializeField] private float _widthMargin = .25f;

        private float width1 = 1f;
        private float height1 = 1f;

        private float oldWidth = 1f;
        private float oldHeight = 1f;
        private float oldLeft = -1f;
        
        Camera cam;

        /// <summary>
        /// Stores the size and camera, then lays out via AdjustScreenAdjustables when a camera is given.
        /// </summary>
        public void AdjustForScreenSize(float width, float height, Camera camera = null)
        {
            width1 = width;
            height1 = height;
            cam = camera;
            if (cam != null)
            {
                AdjustScreenAdjustables();
            }
        }

        private void AdjustScreenAdjustables()
        {
            // Resetting to unit scale first makes the projected measurement independent of the
            // previous call's scale.
            transform.localScale = new Vector3(1f, 1f, 1f);

            float halfItemHeight = _itemHeight * .5f;
            float halfItemWidth = _itemWidth * .5f;

            Vector3 fLR = farLeftResponseButton.position;

            Vector3 oldPos = screenSizeAdjuster.transform.position;

            // -1 marks the first call; later calls start from the stored x less the width margin.
            // A stored result of exactly -1 also reads as a first call.
            if (oldLeft != -1f)
            {
                oldPos.x = oldLeft - _widthMargin;
            }

            Debug.Log(oldPos.x);

            oldPos.x -= halfItemWidth - _widthMargin;

            fLR.y += halfItemHeight + _margin;
            Vector3 fRR = farRightResponseButton.position;
            fRR.y -= halfItemHeight + _margin;

            Vector3 newFLR = cam.WorldToScreenPoint(fLR);
            Vector3 newFRR = cam.WorldToScreenPoint(fRR);

            // Example: a padded span of 900 px and a target height of 1080 px give ratio 1.2.
            float ratio = height1 / (newFLR.y - newFRR.y);

            transform.localScale = new Vector3(ratio, ratio, ratio);

            Debug.Log(string.Format("Response container position: {0}", screenSizeAdjuster.transform.position.x));

            float objPosX = screenSizeAdjuster.transform.position.x - halfItemWidth - .25f;

            Debug.Log(string.Format("ObjPosX: {0}", objPosX));
            
            float leftEdge = objPosX - halfItemWidth;

            Debug.Log(string.Format("LeftEdge: {0}", leftEdge));

            // The steps cancel out to oldPos.x + halfItemWidth, which is the start x plus
            // _widthMargin. With the adjuster at 3 and a margin of 0.25, the first call places it
            // at 3.25, and later calls keep 3.25.
            objPosX += (oldPos.x - leftEdge);

            Debug.Log(string.Format("Final objPosX: {0}", objPosX));

            screenSizeAdjuster.transform.position = new Vector3(objPosX, this.transform.position.y, 0.0f);

            oldLeft = objPosX;
        }
    }
}
