// Stand-in for the Unity engine: GameObject, its components, activation and SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool persistent;

        public Transform transform { get; internal set; }
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            if (withTransform)
            {
                transform = new Transform { gameObject = this };
                components.Add(transform);
            }
            EngineLoop.scene.Add(this);
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            if (was) Deactivate();
            activeSelf = value;
            if (!was && activeInHierarchy) Activate();
        }

        // Awake once, then OnEnable, for this object and each active child.
        internal void Activate()
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour b) EngineLoop.Wake(b);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) child.gameObject.Activate();
            }
        }

        internal void Deactivate()
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour b && b.enabled) EngineLoop.Send(b, "OnDisable");
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) child.gameObject.Deactivate();
            }
        }

        internal void MarkDestroyed()
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.MarkDestroyed();
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            EngineLoop.scene.Remove(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.GetValue(component) != null) continue;
                if (field.FieldType.IsArray) field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
                else if (typeof(IList).IsAssignableFrom(field.FieldType) && !field.FieldType.IsInterface) field.SetValue(component, Activator.CreateInstance(field.FieldType));
            }
            if (component is Transform t)
            {
                // A RectTransform takes the place of the Transform, keeping its place in the tree.
                t.position = transform.position;
                t.rotation = transform.rotation;
                t.localScale = transform.localScale;
                t.children = transform.children;
                foreach (Transform child in t.children) child.parentTransform = t;
                t.parentTransform = transform.parent;
                if (t.parentTransform != null) t.parentTransform.children[t.parentTransform.children.IndexOf(transform)] = t;
                components[components.IndexOf(transform)] = t;
                transform = t;
                return component;
            }
            components.Add(component);
            if (component is MonoBehaviour b && activeInHierarchy) EngineLoop.Wake(b);
            return component;
        }

        public T GetComponent<T>() where T : Object
        {
            foreach (Component c in components)
            {
                if (c is T t) return t;
            }
            return null;
        }

        /// <summary>
        /// Inactive children are searched too in this stub, unlike Unity, whose
        /// GetComponentInChildren skips inactive objects unless includeInactive is true.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Object
        {
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// This also walks inactive children, unlike Unity's overload without includeInactive,
        /// which leaves them out.
        /// </summary>
        public void GetComponentsInChildren<T>(List<T> results) where T : Object
        {
            foreach (Component c in components)
            {
                if (c is T t) results.Add(t);
            }
            foreach (Transform child in transform.children) child.gameObject.GetComponentsInChildren(results);
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is skipped silently here. Unity's SendMessage by
            // default requires a receiver and logs an error.
            foreach (Component c in components.ToArray()) EngineLoop.Send(c, methodName, value);
        }

        /// <summary>
        /// A name containing '/' is compared as a whole name here, while Unity's Find treats it as
        /// a path down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineLoop.scene)
            {
                if (go.activeInHierarchy && go.name == name) return go;
            }
            return null;
        }
    }
}
