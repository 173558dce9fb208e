using UnityEngine;
using UnityEngine.EventSystems;

namespace Prototype.NetworkLobby
{
    //Panel that can be moved around by dragging it.
    public class DraggablePanel : MonoBehaviour, IDragHandler
    {
        /// <summary>
        /// delta is the pointer movement since the previous drag event, so the panel follows the
        /// pointer.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {
            //Every time it is dragged, it will be set at its new position
            this.transform.Translate(eventData.delta);
        }
    }
}
