// Stand-in for the Unity engine: UI components and the event system.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; internal set; }
        public GameObject currentSelectedGameObject { get; internal set; }
        /// <summary>
        /// pointerId is ignored and every pointer gets the one host flag, whereas Unity answers for
        /// the given pointer.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId) { return Host.touchOverUI; }
        void OnEnable() { current = this; }
        void OnDisable() { if (current == this) current = null; }
    }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public RaycastResult pointerPressRaycast { get; internal set; }
        public RaycastResult pointerCurrentRaycast { get; internal set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; internal set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

    public class BaseRaycaster : UIBehaviour { }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();
    }

    public class ScrollRect : UIBehaviour { }

    public abstract class LayoutGroup : UIBehaviour { }

    public class GridLayoutGroup : LayoutGroup { }

    public class GraphicRaycaster : BaseRaycaster
    {
        // Reports the UI object under the pointer when it lies under this raycaster.
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            var over = Host.pointerOver;
            if (!over || !over.activeInHierarchy) return;
            for (var t = over.transform; t != null; t = t.parent)
                if (t == transform) { resultAppendList.Add(new RaycastResult { gameObject = over }); return; }
        }
    }
}
