// Stand-in for Unity's UI package, its events and its event system: only the members the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>Runs its persistent calls (the inspector wiring in a view), then the listeners added in code.</summary>
    public class UnityEvent
    {
        readonly List<(GameObject target, string method)> persistent = new List<(GameObject, string)>();
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        internal void AddPersistent(GameObject target, string method) => persistent.Add((target, method));

        public void Invoke()
        {
            foreach (var (target, method) in persistent.ToList())
            {
                var owner = target.components.FirstOrDefault(c => c.GetType().GetMethod(method, Type.EmptyTypes) != null)
                    ?? throw new InvalidOperationException("No method " + method + " on " + target.name);
                owner.GetType().GetMethod(method, Type.EmptyTypes).Invoke(owner, null);
            }
            foreach (var call in listeners.ToList()) call();
        }

        internal UnityEvent CloneFor(Func<GameObject, GameObject> remap)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach (var (target, method) in persistent) copy.persistent.Add((remap(target), method));
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        /// <summary>
        /// SetNativeSize does nothing in this stub. Unity's Image.SetNativeSize resizes the
        /// RectTransform to the sprite's pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class InputField : Behaviour
    {
        public Text textComponent;
        public string text
        {
            get => textComponent?.text ?? "";
            set { if (textComponent != null) textComponent.text = value; }
        }
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// This is a plain field here, so values are not clamped and no event fires. Unity's
        /// Slider.value setter clamps to minValue..maxValue and raises onValueChanged.
        /// </summary>
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}
