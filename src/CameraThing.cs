using UnityEngine;

/// <summary>
/// Sets the camera's vertical field of view every frame from a horizontal field of view chosen by
/// the screen's aspect ratio.
/// </summary>
public class CameraThing : MonoBehaviour
{
    public float horizontalFoV = 90;
    public float ratio = 1;   
    public float width;
    public float height;
    public float verticalFoV ; 


    Camera _camera;

    // Start is called before the first frame update
    void Awake()
    {
        _camera = GetComponent<Camera>();
        UpdateCameraProperties();
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        UpdateCameraProperties();
    }

    private void UpdateCameraProperties()
    {
        width = Screen.width;
        height = Screen.height;
        // Height over width: 1080/1920 gives 0.5625, and a portrait screen gives a value above 1.
        ratio = height / width;

        float hFov = 41f; 

        // the ratio =.7   is a 4:3, 768:1024
        // ratio = .625  is a 16:10, 1080:1680
        // ratop = .5625   is a 16:9 , 1920:1080
        if (ratio < .7f) hFov = 45;
        // Thresholds run from widest to narrowest, so the last one that matches wins.
        if (ratio < .6f) hFov = 50;
        if (ratio < .5f) hFov = 59;

        // Worked example for 16:9, where hFov is 50: tan(25°) is about 0.466, times 0.5625 is
        // about 0.262, and 2·atan of that is about 29.4° vertical.
        float _tan = Mathf.Tan(0.5f * hFov * Mathf.Deg2Rad) * height / width;
        verticalFoV = 2f * Mathf.Atan(_tan) * Mathf.Rad2Deg;

        _camera.fieldOfView = verticalFoV;
    }
}
