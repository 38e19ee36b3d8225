/*
 * Scales and places the stimulus and keypad areas side by side to fit the camera's screen area.
 * Apply must run its three steps in order. UpdateResponseScale sets the screen width that
 * UpdateStimScale uses, and both produce the scales UpdatePositions turns into margins. Each box
 * is measured in screen pixels between two marker transforms, then scaled uniformly to fill its
 * share of the width. keypadType chooses which side the keypad goes on.
 */
using UnityEngine;
using BGC.Audio;
using BGC.IO;
using TaskPattern;
using BGC.Utility;

namespace EFMatFluency
{
    public class TrialNumberPadSizeAdjuster : MonoBehaviour, IDynamicScreenAdjustable
    {
        public EFMatFluencyTaskConfig.KeypadType keypadType = EFMatFluencyTaskConfig.KeypadType.Right;

        [SerializeField] private Transform _stimulusContainer;
        [SerializeField] private Transform _responseContainer;
        [SerializeField] private float percentWidthForResponse;
        [SerializeField] private float maxHeight = 700f;
        [SerializeField] private float gutterWidth = .1f;

        float stimScale;
        float responseScale;
        float responseWidth;
        float responseHeight;

        float _screenWidth;
        float _screenHeight;

        Camera _camera;

        [SerializeField] private Transform _sTL;
        [SerializeField] private Transform _sBR;
        [SerializeField] private Transform _rTL;
        [SerializeField] private Transform _rBR;
        [SerializeField] private Transform _sBox;
        [SerializeField] private Transform _rBox;

        public float minRightMargin = 50f;

        /// <summary>
        /// A camera is required, since Apply reads its viewport rect and projects markers through
        /// it with no null check.
        /// </summary>
        public void AdjustForScreenSize(float width, float height, Camera camera = null)
        {
            _screenWidth = width;
            _screenHeight = height;

            _camera = camera;
            Apply();
        }


        private void UpdateResponseScale()
        {
            // Calculate width percentages
            _screenWidth = Screen.width * _camera.rect.width;
            _screenHeight = Screen.height * _camera.rect.height;
            float roomWidthForResponse = (_screenWidth * percentWidthForResponse) - minRightMargin;

            // Calculate box screen dimensions
            Vector3 tL = _camera.WorldToScreenPoint(_rTL.position);
            Vector3 bR = _camera.WorldToScreenPoint(_rBR.position);
            // Screen y grows upward, so the top-left marker's y minus the bottom-right's gives a
            // positive height.
            responseWidth = bR.x - tL.x;
            responseHeight = tL.y - bR.y;

            // Calculate scale ratio
            float ratio = roomWidthForResponse / responseWidth;

            // Adjust widths according to ratio
            responseWidth = responseWidth * ratio;
            responseHeight = responseHeight * ratio;

            // Example: a 2000 px width with percentWidthForResponse 0.4 and a 50 px margin leaves
            // 750 px. A box measured at 500 x 600 px gives ratio 1.5 and height 900. That exceeds
            // 700, so ratio becomes 1.5 x 700/900 ≈ 1.17 and the box height 700.
            if (responseHeight > maxHeight)
            {
                ratio *= (maxHeight / responseHeight);
                responseWidth = responseWidth * ratio;
                responseHeight = responseHeight * ratio;
            }

            _rBox.localScale = new Vector3(ratio, ratio, ratio);

            Transform buttonsContainer = _rBox.GetChild(0);
            // The first child's own scale times the box scale gives responseScale, which
            // UpdatePositions halves into a margin.
            responseScale = buttonsContainer.localScale.x * _rBox.localScale.x;

            _responseContainer.localScale  = new Vector3(ratio, ratio, ratio);
        }

        private void UpdateStimScale()
        {
            // The stimulus gets the rest of the width, with no side margin or height limit. At
            // 2000 px and 0.4 that is 1200 px, so an 800 px box gets ratio 1.5.
            float roomWidthForStimulus = (_screenWidth - (_screenWidth * percentWidthForResponse));

            // Calculate box screen dimensions
            Vector3 tL = _camera.WorldToScreenPoint(_sTL.position);
            Vector3 bR = _camera.WorldToScreenPoint(_sBR.position);
            float _stimulusWidth = bR.x - tL.x;
            float _stimulusHeight = tL.y - bR.y;

            // Calculate scale ratio
            float ratio = roomWidthForStimulus / _stimulusWidth;

            // Adjust widths according to ratio
            _stimulusWidth = _stimulusWidth * ratio;

            _sBox.localScale = new Vector3(ratio, ratio, ratio);

            Transform buttonsContainer = _sBox.GetChild(0);
            stimScale = buttonsContainer.localScale.x * _sBox.localScale.x;

            _stimulusContainer.localScale  = new Vector3(ratio, ratio, ratio);
        }

        private void UpdatePositions()
        {
            float stimScaleMargin = stimScale * .5f;
            float responseScaleMargin = responseScale * .5f;
            // Example: stimScale 2, responseScale 1 and gutter 0.1 give margins 1 and 0.5 and diff
            // 0.5. In the right layout the stimulus x is -0.6 and the keypad x is 1.1; the left
            // layout mirrors these to 0.6 and -1.1.
            float diff = stimScaleMargin - responseScaleMargin;

            if (keypadType == EFMatFluencyTaskConfig.KeypadType.Right)
            {
                _stimulusContainer.position = new Vector3(-(stimScaleMargin + gutterWidth) + diff, _sBox.position.y, _sBox.position.z);
                _responseContainer.position = new Vector3(responseScaleMargin + gutterWidth + diff, _rBox.position.y, _rBox.position.z);
            }
            else
            {
                _stimulusContainer.position = new Vector3(stimScaleMargin + gutterWidth - diff, _sBox.position.y, _sBox.position.z);
                _responseContainer.position = new Vector3(-(responseScaleMargin + gutterWidth) - diff, _rBox.position.y, _rBox.position.z);
            }
        }

        public void Apply()
        {
            UpdateResponseScale();
            UpdateStimScale();
            UpdatePositions();
        }
    }
}
