/*
 * A fluency task view that, before the normal presentation, moves the root-level GameObject named
 * Camera to the position and rotation held in its EFMatFluencyTaskOnlyViewConfig.
 */
using UnityEngine;

namespace EFMatFluency
{
    public class EFMatFluencyTaskOnlyView : EFMatFluencyTaskView
    {
        private EFMatFluencyTaskViewElements _elements => Elements as EFMatFluencyTaskViewElements;
        private EFMatFluencyTaskOnlyViewConfig _config => Config as EFMatFluencyTaskOnlyViewConfig;

        protected override bool DoPresent()
        {
            AdjustCameraTransform();
            return base.DoPresent();
        }

        void AdjustCameraTransform()
        {
            // The leading slash limits the search to root objects; if none is found, the camera is
            // left as it is.
            var camGO = GameObject.Find("/Camera");

            if(camGO == null)
            {
                return;
            }

            Debug.Log($"camgo: {camGO}\n");
            // Config must be an EFMatFluencyTaskOnlyViewConfig, or _config is null and this line
            // throws.
            camGO.transform.position = _config.cameraPostion;
            camGO.transform.eulerAngles = _config.cameraRotation;
        }
    }
}
