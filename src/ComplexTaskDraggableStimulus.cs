/*
 * A UI stimulus that shows one of two sprites, chosen at random, and can be dragged with the
 * pointer. After each drag ends it snaps back to its parent's origin. Initialise and CancelDrag
 * both reset position and raycast blocking, then re-enable dragging unless tappingEnabled is set.
 * In tapping mode OnBeginDrag never starts a drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class ComplexTaskDraggableStimulus : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [SerializeField]
    private Image stimulusImage;

    public bool IsDog;

    [SerializeField]
    private Sprite leftSprite;
    [SerializeField]
    private Sprite rightSprite;

    private bool draggingModeEnabled = true;
    private bool isDragging = false;

    [HideInInspector]
    public bool tappingEnabled = false;
    
    
    public void Initialise()
    {
        // The integer overload of Random.Range excludes its maximum, so this is an even pick
        // between 0 and 1. When IsDog is true, leftSprite is shown.
        IsDog = Random.Range(0,2) == 0;
        stimulusImage.sprite = IsDog ? leftSprite : rightSprite;
        transform.localPosition = Vector3.zero;
        isDragging = false;
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        ActivateModeIfUsed();
    }
    
    // START DRAGGABLE STIMULUS

    
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (draggingModeEnabled)
        {
            // Cleared here so a second begin-drag can't restart a drag already under way;
            // ActivateModeIfUsed sets it again when the drag is cancelled or ends.
            draggingModeEnabled = false;
            isDragging = true;
            // Stops this object from blocking raycasts while it is carried, so pointer raycasts
            // reach whatever lies beneath it.
            GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (isDragging)
        {
            transform.position = eventData.position;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        CancelDrag();
    }

    public void CancelDrag()
    {
        transform.localPosition = Vector3.zero;
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        ActivateModeIfUsed();
        isDragging = false;
    }

    public void SetStimulusSprite(Sprite sprite)
    {
        stimulusImage.sprite = sprite;
    }

    private void ActivateModeIfUsed()
    {
        // Tapping mode wins: dragging stays off for as long as tappingEnabled is true, even after
        // a reset.
        if (tappingEnabled)
        {
            draggingModeEnabled = false;
            return;
        }   
        draggingModeEnabled = true;    
    }
    
}
