/*
 * Lets the player drag this object with the mouse. A press that hits a 2D collider starts the
 * drag. While dragging, the object follows the cursor on the z = 0 plane until the button is
 * released. UpdateMovement has to be called each frame by its owner.
 */
using UnityEngine;

public class ForagingPlayer : MonoBehaviour
{
    [SerializeField]
    Camera GameCamera;

    bool isDragging = false;


    public void Reset()
    {
        isDragging = false;
        transform.position = Vector3.zero;
    }

    public void UpdateMovement()
    {
        if (isDragging)
        {
            Vector3 point = Input.mousePosition;
            // The z value is the distance from the camera at which the screen point is converted
            // to world space.
            point.z = 10f;
            Vector3 pos = GameCamera.ScreenToWorldPoint(point);
            // Flattening z keeps the object on the plane where the 2D colliders are.
            pos.z = 0;
            transform.position = pos;

            if (Input.GetMouseButtonUp(0))
            {
                isDragging = false;
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 point = Input.mousePosition;
                point.z = 10f;
                Vector3 worldPoint = GameCamera.ScreenToWorldPoint(point);

                RaycastHit2D hit = Physics2D.Raycast(worldPoint, GameCamera.transform.forward);

                if (hit.collider != null)
                {
                    isDragging = true;
                }
            }
        }
    }
}
