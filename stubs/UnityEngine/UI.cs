// Plain stand-in for UnityEngine.UI (the uGUI Image): keeps what is set, draws nothing.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
        public Transform rectTransform => transform;
    }
}
