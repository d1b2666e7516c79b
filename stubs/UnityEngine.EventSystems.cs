// Stand-in for Unity's UnityEngine.EventSystems: the pointer handlers, and the EventSystem through
// which the host delivers a player's click.
using System.Linq;

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }

    public class PointerEventData
    {
        public enum InputButton { Left, Right, Middle }
        public InputButton button;
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;

        void Awake()
        {
            current = this;
        }

        /// <summary>
        /// A left click on the object: pointer down, up, then click. Dropped (false) while this is
        /// disabled, when the object is not active, or when a CanvasGroup over it takes no clicks.
        /// </summary>
        public bool Click(GameObject go)
        {
            if (!enabled || go == null || !go.activeInHierarchy) return false;
            for (Transform t = go.transform; t != null; t = t.parent)
                if (t.GetComponent<CanvasGroup>() is CanvasGroup cg && !cg.blocksRaycasts) return false;
            PointerEventData data = new PointerEventData();
            foreach (IPointerDownHandler h in go.components.OfType<IPointerDownHandler>().ToArray()) h.OnPointerDown(data);
            foreach (IPointerUpHandler h in go.components.OfType<IPointerUpHandler>().ToArray()) h.OnPointerUp(data);
            foreach (IPointerClickHandler h in go.components.OfType<IPointerClickHandler>().ToArray()) h.OnPointerClick(data);
            return true;
        }
    }
}
