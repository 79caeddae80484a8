// Plain stand-in for UnityEngine.EventSystems: the pointer interfaces and PointerEventData; no event system sends them.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public int pointerId { get; set; }
        public Vector2 delta { get; set; }
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}
