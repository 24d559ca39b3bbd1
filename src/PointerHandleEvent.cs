/*
 * Forwards the event system's pointer down, drag and up callbacks on this object to three C#
 * events, passing the same PointerEventData on; a callback with no subscribers does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CitySimulation
{
    /// <summary>
    /// Raises the pointer down, drag and up calls of the event system on its object as events.
    /// </summary>
    public class PointerHandleEvent : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
    {
        public delegate void PointerHandle(PointerEventData eventData);

        public event PointerHandle OnDown;
        /// <summary>
        /// Not named OnDrag, which C# forbids beside the IDragHandler method of that name.
        /// </summary>
        public event PointerHandle OnDragEvent;
        public event PointerHandle OnUp;

        public void OnPointerDown(PointerEventData eventData)
        {
            // The event is null with no subscribers, and invoking it then would throw.
            if (this.OnDown != null)
            {
                this.OnDown(eventData);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (this.OnDragEvent != null)
            {
                this.OnDragEvent(eventData);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (this.OnUp != null)
            {
                this.OnUp(eventData);
            }
        }
    }
}
