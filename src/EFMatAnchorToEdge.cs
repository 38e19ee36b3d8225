using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Each frame, places this object at the world point under screen position pos; pos.z is the
/// distance in front of the camera.
/// </summary>
public class EFMatAnchorToEdge : MonoBehaviour
{
    public Vector3 pos = new Vector3(0f, 0f, 5f);
    public Camera camera;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        var pix = camera.ScreenToWorldPoint(pos);
        transform.position = pix;
    }

}
