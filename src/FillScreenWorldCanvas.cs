/*
 * Each frame sizes this object's RectTransform to the camera's view at distanceFromCamera, using
 * the vertical field of view: height = 2·d·tan(fov/2) and width = height × aspect. With d = 1, fov
 * 60 and aspect 16:9 this gives about 1.155 by 2.053. Only sizeDelta changes.
 */
using UnityEngine;

public class FillScreenWorldCanvas : MonoBehaviour
{
    public Camera mainCamera;
    public float distanceFromCamera = 1f;

    void Start()
    {
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }
        PositionAndScaleCanvas();
    }

    void Update()
    {
        PositionAndScaleCanvas();
    }

    void PositionAndScaleCanvas()
    {
        RectTransform canvasRect = GetComponent<RectTransform>();
        float canvasHeight = 2.0f * distanceFromCamera * Mathf.Tan(mainCamera.fieldOfView * 0.5f * Mathf.Deg2Rad);
        float canvasWidth = canvasHeight * mainCamera.aspect;

        canvasRect.sizeDelta = new Vector2(canvasWidth, canvasHeight);

    }
    
    private float GetDistanceFromCamera(Canvas canvas, Camera camera) {
        var cameraPos = camera.transform.position;
        var canvasPos = canvas.transform.position;

        return Vector3.Distance(cameraPos, canvasPos);
    }
}
