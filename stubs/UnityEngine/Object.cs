// Stand-in for the Unity engine: UnityEngine.Object, with Unity's null for destroyed objects,
// Instantiate, Destroy and the scene searches.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = Clone(source, null);
            copy.name = source.name + "(Clone)";
            if (copy.activeInHierarchy) copy.Activate();
            if (original is GameObject) return copy as T;
            return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        /// <summary>
        /// The copy gets its position and rotation only after the plain Instantiate has activated
        /// it, while Unity places it before the copy's Awake runs.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform transform = (copy as GameObject ?? ((Component)(Object)copy).gameObject).transform;
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }

        // Each component is a member-wise copy moved onto the new object; the child tree follows.
        static GameObject Clone(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.layer = source.layer;
            copy.activeSelf = source.activeSelf;
            foreach (Component component in source.components)
            {
                // A member-wise copy is shallow, so list and array fields stay shared with the
                // original, while Unity gives a clone its own copies of serialized ones.
                Component c = (Component)component.MemberwiseClone();
                c.gameObject = copy;
                if (c is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
                if (c is Transform t)
                {
                    t.children = new List<Transform>();
                    t.parentTransform = null;
                    t.SetParent(parent);
                    copy.transform = t;
                }
                copy.components.Add(c);
            }
            foreach (Transform child in source.transform.children.ToArray())
            {
                Clone(child.gameObject, copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Destroy takes effect at once here, so the object reads as null right after the call,
        /// unlike Unity, which delays Destroy until after the current frame's update.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) go.Deactivate();
                go.transform.SetParent(null);
                go.MarkDestroyed();
                return;
            }
            Component component = (Component)obj;
            if (component is Behaviour b && b.enabled && component.gameObject.activeInHierarchy) EngineLoop.Send(component, "OnDisable");
            component.gameObject.components.Remove(component);
            component.destroyed = true;
        }

        public static void DestroyImmediate(Object obj) => Destroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in EngineLoop.scene.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is T t) found.Add(t);
                }
            }
            return found.ToArray();
        }
    }
}
