// A plain stand-in for the engine, written from the game's calls: UI components that hold values, drawing nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public static Sprite Create() => new Sprite { name = "Sprite" };
    }

    public class Canvas : Behaviour { public float scaleFactor = 1f; }
    public class CanvasGroup : Behaviour { public bool blocksRaycasts = true; }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        /// <summary>
        /// Does nothing here, while in Unity selecting a button makes it the event system's
        /// selected object.
        /// </summary>
        public void Select() { }
    }

    public class Slider : Behaviour { public float value; }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta { get; set; }
        public Vector2 position { get; set; }
        public GameObject pointerDrag { get; set; }
    }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour { public string text = ""; }

    public class TMP_Dropdown : UnityEngine.Behaviour
    {
        [System.Serializable]
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }
        public List<OptionData> options = new List<OptionData>();
        public int value;
        public void ClearOptions() { options.Clear(); value = 0; }
        public void AddOptions(List<string> newOptions) { foreach (string s in newOptions) options.Add(new OptionData(s)); }
        /// <summary>
        /// Does nothing here, while TextMeshPro's dropdown rewrites its caption to show the chosen
        /// option.
        /// </summary>
        public void RefreshShownValue() { }
    }
}
