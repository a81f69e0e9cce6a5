// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour, Transform and RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Object => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Object => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled here is a plain field write that sends no OnEnable or OnDisable, unlike
        /// Unity's property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => EngineLoop.invokes.Add(new EngineLoop.Invocation(this, methodName, EngineLoop.now + time));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            EngineLoop.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine.done = true;
            EngineLoop.coroutines.Remove(routine);
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        /// <summary>
        /// Each position is stored on its own object, so moving a parent leaves its children in
        /// place, unlike in Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public Vector3 InverseTransformVector(Vector3 vector) => new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w) * vector;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
