/*
 * Each frame, aligns this object's forward and up axes with the assigned camera's, so it faces the
 * same way as the view.
 */
using UnityEngine;

public class FaceCamera : MonoBehaviour
{
    [SerializeField] private Camera _camera;


    private void Update()
    {
        transform.LookAt(transform.position + 
            _camera.transform.rotation * Vector3.forward, 
            _camera.transform.rotation * Vector3.up);
    }
}
