// Stand-in for Unity's event system (UnityEngine.EventSystems): the click interface and its event
// data. ExecuteEvents hands a host's click to every IPointerClickHandler on an object.
namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public static class ExecuteEvents
    {
        /// <summary>Clicks go only to active objects whose Image, if any, takes raycasts.</summary>
        public static bool Click(GameObject target)
        {
            if (target == null || !target.activeInHierarchy) return false;
            var image = target.GetComponent<UnityEngine.UI.Image>();
            if (image != null && !image.raycastTarget) return false;
            var handlers = target.GetComponents<IPointerClickHandler>();
            foreach (var h in handlers) h.OnPointerClick(new PointerEventData());
            return handlers.Length > 0;
        }
    }
}
