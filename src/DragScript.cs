/*
 * Moves the object to the pointer's screen position on each drag event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragScript : MonoBehaviour, IDragHandler
{

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }

   

   
}
