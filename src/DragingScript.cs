/*
 * Makes an object follow the pointer while dragged, then returns it to its drag-start position
 * when released.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragingScript : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Vector2 drops z, so restoring the position sets z to zero.
    /// </summary>
    private Vector2 startPosition;

    public void OnBeginDrag(PointerEventData eventData)
    {
        startPosition = transform.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        transform.position = startPosition;
    }
}
