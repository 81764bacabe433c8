// Stand-in for the Unity engine, not the real engine: the scene objects and components that the game's
// scripts use, with the engine behaviour they rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Clones the whole hierarchy with its components and their field values. A reference that points
        /// inside the original points at the clone's part, as in Unity.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<object, object>();
            GameObject clone = CloneTree(original, map);
            clone.name = original.name + "(Clone)";
            foreach (var pair in map)
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                for (Type type = pair.Key.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Every instance field is copied, private unserialized ones included,
                        // unlike Unity, which copies only serialized fields to the clone.
                        field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                    }
                }
            }
            PlayerLoop.Send(new[] { clone }, "Awake");
            return clone;
        }

        static GameObject CloneTree(GameObject original, Dictionary<object, object> map)
        {
            var go = new GameObject(original.name);
            go.SetActive(original.activeSelf);
            go.transform.localScale = original.transform.localScale;
            go.transform.position = original.transform.position;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component component in original.components)
            {
                var copy = (Component)Activator.CreateInstance(component.GetType());
                copy.gameObject = go;
                go.components.Add(copy);
                map[component] = copy;
            }
            foreach (Transform child in original.transform.children)
            {
                CloneTree(child.gameObject, map).transform.SetParent(go.transform);
            }
            return go;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value != null && map.TryGetValue(value, out object mapped)) return mapped;
            if (value is UnityEventBase unityEvent) return unityEvent.Clone(v => Remap(v, map));
            return value;
        }

        /// <summary>
        /// The object leaves its parent at the end of the frame, not at once.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            // Unity also sends OnDestroy and makes the object compare equal to null afterwards;
            // this stub does neither, so a destroyed object stays non-null.
            PlayerLoop.destroyed.Add(obj);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            PlayerLoop.roots.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // This stub only sets the flag, unlike Unity, which sends OnEnable or OnDisable, and
            // Awake on first activation.
            activeSelf = value;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T found) return found;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 position { get; set; }
        public int childCount => children.Count;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public void SetParent(Transform newParent)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            else PlayerLoop.roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            else PlayerLoop.roots.Add(gameObject);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetAsFirstSibling()
        {
            // On a root object this throws here for lack of a parent, while Unity reorders the
            // scene's roots.
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(0, this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.StartCoroutine(this, routine);
        }
    }

    public sealed class AudioSource : Component
    {
        public bool mute;
    }

    public sealed class Sprite : Object
    {
    }
}
