/*
 * Adds the camera position and Euler rotation that EFMatFluencyTaskOnlyView applies; both are zero
 * unless set.
 */
using TaskPattern;
using UnityEngine;
using UnityEngine.Serialization;


namespace EFMatFluency
{
    public class EFMatFluencyTaskOnlyViewConfig : EFMatFluencyTaskViewConfig
    {
        public Vector3 cameraPostion;
        public Vector3 cameraRotation = Vector3.zero;
    }

}
