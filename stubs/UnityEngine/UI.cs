// Stand-in for Unity's UI and event system types: RawImage, PointerEventData and the pointer
// handler interfaces.
namespace UnityEngine.UI
{
    public class RawImage : MonoBehaviour
    {
        public Texture texture;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public int pointerId;
        public Vector2 position;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
