// Stand-in for the Unity engine, continued: Events, EventSystems, UI and SceneManagement.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;
        public void AddListener(UnityAction<T0> call) => calls += call;
        public void Invoke(T0 arg0) => calls?.Invoke(arg0);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { public Vector2 position, delta; }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Graphic { public string text = ""; }
    public class Image : Graphic { public Sprite sprite; }
    public class Button : Component { public UnityEvent onClick = new(); }

    public class ScrollRect : Component, IDragHandler
    {
        public RectTransform content;
        /// <summary>
        /// Shifts content by the x delta only, without the elasticity or inertia of Unity's
        /// ScrollRect.
        /// </summary>
        public void OnDrag(PointerEventData eventData) => content.localPosition += new Vector3(eventData.delta.x, 0);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadSceneAsync(string sceneName)
        {
            // Loads at once, within the call, and returns nothing; Unity loads over later frames
            // and returns an AsyncOperation.
            if (Engine.Scenes.TryGetValue(sceneName, out var build)) Engine.Load(build);
            else Console.WriteLine($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings");
        }
    }
}
