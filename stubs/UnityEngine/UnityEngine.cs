// Stand-in for the Unity engine (4.x API), which is not rebuilt here: the members the game's
// scripts call, doing that part of the engine's work on its input, and the records a host reads
// (what each GUI pass drew, the level, address and clips asked for, the quit).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // Adds first what the type's [RequireComponent] names and the object lacks.
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(require.requiredComponent) == null)
                    AddComponent(require.requiredComponent);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        // Calls the method of that name, public or not, on each component that has one.
        public void SendMessage(string methodName, object value = null)
        {
            // A copy of the list is walked, so components added while a message runs are not
            // called in that round.
            foreach (var component in components.ToList())
            {
                // A method that no component has is skipped with no message, whereas Unity's
                // SendMessage logs an error when it finds no receiver.
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public GUITexture guiTexture => GetComponent<GUITexture>();

        public AudioSource audio => GetComponent<AudioSource>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Collider : Component { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type requiredComponent;

        public RequireComponent(Type requiredComponent) => this.requiredComponent = requiredComponent;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

        /// <summary>
        /// Unity writes a Rect with labels and two decimals, such as "(x:160.00, y:90.00,
        /// width:320.00, height:180.00)"; this stub writes "(160, 90, 320, 180)", the form the
        /// tests compare against.
        /// </summary>
        public override string ToString() => $"({x}, {y}, {width}, {height})";
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class AudioClip : Object { }

    public class GUIStyle { }

    public class GUISkin : Object { }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        public Texture texture;

        public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
    }

    public class AudioSource : Behaviour
    {
        // The clips asked for, in order; the stand-in plays no sound.
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// Both stay 0 in this stub until SetResolution is called, while Unity reports the actual
        /// window size.
        /// </summary>
        public static int width { get; private set; }

        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen) => (Screen.width, Screen.height) = (width, height);
    }

    // No scene is loaded, no address opened and nothing quits: each request is recorded.
    public static class Application
    {
        public static int loadedLevel = -1;

        public static string loadedLevelName;

        public static string openedURL;

        public static bool quitting;

        public static void LoadLevel(int index) => (loadedLevel, loadedLevelName) = (index, null);

        public static void LoadLevel(string name) => (loadedLevel, loadedLevelName) = (-1, name);

        public static void OpenURL(string url) => openedURL = url;

        public static void Quit() => quitting = true;
    }

    public static class QualitySettings
    {
        static int level = 5;

        public static string[] names => new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };

        public static int GetQualityLevel() => level;

        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = index;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;

        public Vector2 position;
    }

    public static class Input
    {
        // Fed by the host.
        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];
    }

    public enum EventType { MouseDown, Repaint, Used }

    public class Event
    {
        public static Event current;

        public EventType type;

        public Vector2 mousePosition;

        public void Use() => type = EventType.Used;
    }

    public class GUILayoutOption
    {
        public readonly float height;

        public GUILayoutOption(float height) => this.height = height;
    }

    public static class GUI
    {
        // What the pass drew, in screen points; the host clears it before each pass.
        public static readonly List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)>();

        public static GUISkin skin;

        static readonly Stack<Rect> groups = new Stack<Rect>();

        public static void BeginGroup(Rect position) => groups.Push(OnScreen(position));

        public static void EndGroup() => groups.Pop();

        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(("label", OnScreen(position), text));

        public static void Box(Rect position, string text) => drawn.Add(("box", OnScreen(position), text));

        /// <summary>
        /// This stub reports a press in the MouseDown pass itself, while Unity's GUI.Button returns
        /// true only when the mouse is released over it.
        /// </summary>
        public static bool Button(Rect position, string text) => Press(position, text);

        public static bool Button(Rect position, string text, GUIStyle style) => Press(position, text);

        public static bool Button(Rect position, Texture image) => Press(position, image?.name);

        // A click sets the value at its x, between the two bounds.
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            var rect = OnScreen(position);
            if (Clicked(rect))
                value = leftValue + (Event.current.mousePosition.x - rect.x) / rect.width * (rightValue - leftValue);
            drawn.Add(("slider", rect, value.ToString()));
            return value;
        }

        static bool Press(Rect position, string text)
        {
            var rect = OnScreen(position);
            drawn.Add(("button", rect, text));
            return Clicked(rect);
        }

        // The first control that holds the click takes it and uses the event.
        static bool Clicked(Rect rect)
        {
            var current = Event.current;
            if (current == null || current.type != EventType.MouseDown || !rect.Contains(current.mousePosition))
                return false;
            current.Use();
            return true;
        }

        static Rect OnScreen(Rect position)
        {
            if (groups.Count > 0)
                (position.x, position.y) = (position.x + groups.Peek().x, position.y + groups.Peek().y);
            return position;
        }
    }

    // Lays the buttons of an area down it, one under another, each as high as its Height.
    public static class GUILayout
    {
        static Rect area;

        public static void BeginArea(Rect screenRect)
        {
            GUI.BeginGroup(screenRect);
            area = new Rect(0, 0, screenRect.width, 0);
        }

        public static void EndArea() => GUI.EndGroup();

        /// <summary>
        /// Unity opens a vertical layout group here; this stub does nothing, and GUILayout.Button
        /// stacks buttons downward regardless.
        /// </summary>
        public static void BeginVertical() { }

        public static void EndVertical() { }

        public static GUILayoutOption Height(float height) => new GUILayoutOption(height);

        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            area.y += area.height;
            area.height = options.Sum(option => option.height);
            return GUI.Button(area, text, style);
        }
    }
}
