// Stand-in for Unity's UI module (UnityEngine.UI): Image, Text, Button and Scrollbar keep the state
// the scripts set; nothing is drawn. A Button fires its onClick on a pointer click while enabled.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData eventData)
        {
            if (enabled && interactable && gameObject.activeInHierarchy) onClick.Invoke();
        }
    }

    public class Scrollbar : Selectable
    {
        float current;
        public float value { get { return current; } set { current = value < 0 ? 0 : value > 1 ? 1 : value; } }
    }
}
