// Stand-in for the Unity engine, which no registry serves and which is not rebuilt here: only the
// members that src/ and the start call, plus Engine, the engine's frame loop. Not Unity's own code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {

        // Copies every component of the original, pointing references to its own components at the copies.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent) {
            GameObject copy = new GameObject();
            foreach (Component c in original.components) {
                copy.components.Add((Component)Activator.CreateInstance(c.GetType()));
            }
            for (int i = 0; i < copy.components.Count; i++) {
                foreach (FieldInfo field in original.components[i].GetType().GetFields()) {
                    object value = field.GetValue(original.components[i]);
                    int own = original.components.IndexOf(value as Component);
                    if (own >= 0) {
                        value = copy.components[own];
                    }
                    // Lists are not copied, as the engine does not copy them, so field initializers keep theirs.
                    if (value is Object || value is string || value is ValueType) {
                        field.SetValue(copy.components[i], value);
                    }
                }
                copy.components[i].gameObject = copy;
            }
            copy.components.ForEach(Engine.Add);
            return copy;
        }

        public static void Destroy(Object obj) {
            Engine.Scripts.RemoveAll(script => script.gameObject == obj);
        }
    }

    public class GameObject : Object {

        public List<Component> components = new List<Component>();
        // A prefab is not in the scene: its scripts get no Awake, Start or Update.
        public bool prefab;

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            if (!prefab) {
                Engine.Add(component);
            }
            return component;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object {

        public GameObject gameObject;

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component {
        public Vector3 position;
    }

    public class RectTransform : Transform {
        public Vector2 anchoredPosition, sizeDelta;
    }

    public class MonoBehaviour : Component {
        internal bool started;
    }

    public struct Vector2 {

        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3 { }

    public struct Quaternion {
        public static readonly Quaternion identity = new Quaternion();
    }

    public class HideInInspector : Attribute { }

    public static class Application {
        public static void Quit() {
            Engine.HasQuit = true;
        }
    }

    // The engine's frame loop: Awake when a script enters the scene, Start once before its first
    // Update, then Update every frame, each called by name.
    public static class Engine {

        public static List<MonoBehaviour> Scripts = new List<MonoBehaviour>();
        public static bool HasQuit;

        internal static void Add(Component component) {
            if (component is MonoBehaviour script) {
                Scripts.Add(script);
                Call(script, "Awake");
            }
        }

        public static void Frame() {
            // Scripts that a Start instantiates are started in the same frame.
            for (int i = 0; i < Scripts.Count; i++) {
                if (!Scripts[i].started) {
                    Scripts[i].started = true;
                    Call(Scripts[i], "Start");
                }
            }
            foreach (MonoBehaviour script in Scripts.ToList()) {
                Call(script, "Update");
            }
        }

        static void Call(MonoBehaviour script, string method) {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }
    }
}

namespace UnityEngine.UI {

    public class Text : Component {
        public string text = "";
    }

    public class InputField : Component {
        public string text = "";
    }
}
