// Stands in for Unity's UI, TextMesh Pro and event system: state the host reads and sets, and the events it fires.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> calls = new List<Action>();
        public void AddListener(Action call) => calls.Add(call);
        public void Invoke() => Array.ForEach(calls.ToArray(), call => call());
    }

    public class UnityEvent<T>
    {
        readonly List<Action<T>> calls = new List<Action<T>>();
        public void AddListener(Action<T> call) => calls.Add(call);
        public void Invoke(T value) => Array.ForEach(calls.ToArray(), call => call(value));
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public readonly UnityEvent onClick = new UnityEvent();

        /// <summary>A click does nothing while the button is not interactable or hidden.</summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && enabled && gameObject.activeInHierarchy) onClick.Invoke();
        }
    }

    public class Slider : Selectable
    {
        public float minValue, maxValue = 1;
        float current;
        /// <summary>
        /// Setting the value only clamps it in this stub, unlike Unity's Slider, which also fires
        /// onValueChanged.
        /// </summary>
        public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text { }

    public class TMP_InputField : UnityEngine.UI.Selectable
    {
        public string text = "";
    }

    public class TMP_Dropdown : UnityEngine.UI.Selectable
    {
        public readonly List<string> options = new List<string>();
        /// <summary>
        /// A plain field in this stub, so setting it fires no onValueChanged and leaves the caption
        /// alone until RefreshShownValue, unlike TMP's property.
        /// </summary>
        public int value;
        public string captionText { get; private set; } = "";
        public readonly UnityEvent<int> onValueChanged = new UnityEvent<int>();

        public void ClearOptions() => options.Clear();
        public void AddOptions(List<string> newOptions) => options.AddRange(newOptions);
        public void RefreshShownValue() => captionText = value < options.Count ? options[value] : "";
    }
}
