// Stand-in for the Unity engine: the scene and its frame loop. RunFrame and ClearScene are the
// calls a host makes in place of Unity's player; the rest serves the other stand-in files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal class Invocation
        {
            internal MonoBehaviour target;
            internal string method;
            internal double due;
            internal Invocation(MonoBehaviour target, string method, double due) { this.target = target; this.method = method; this.due = due; }
        }

        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static double now;
        internal static int frame;

        /// <summary>Runs one frame of the given length.</summary>
        public static void RunFrame(float seconds)
        {
            frame++;
            now += seconds;
            Time.deltaTime = seconds;
            Input.NextFrame();
            foreach (Invocation invocation in invokes.ToArray())
            {
                if (invocation.due > now + 1e-6) continue;
                invokes.Remove(invocation);
                if (invocation.target != null) Send(invocation.target, invocation.method);
            }
            List<MonoBehaviour> running = new List<MonoBehaviour>();
            foreach (GameObject go in scene.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour b && b.enabled) running.Add(b);
                }
            }
            foreach (MonoBehaviour b in running)
            {
                if (b.started || !Runs(b)) continue;
                b.started = true;
                Send(b, "Start");
            }
            // Only Start and Update are sent. FixedUpdate and LateUpdate, which Unity also calls
            // each frame, never run in this stub.
            foreach (MonoBehaviour b in running)
            {
                if (b.started && Runs(b)) Send(b, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.owner == null || !coroutine.owner.gameObject.activeInHierarchy) coroutines.Remove(coroutine);
                else if (!coroutine.done && coroutine.Ready) coroutine.Step();
            }
        }

        /// <summary>Destroys every object, kept across loads or not, for a host that starts afresh.</summary>
        public static void ClearScene()
        {
            foreach (GameObject go in scene.ToArray())
            {
                if (go.transform.parent == null) Object.Destroy(go);
            }
            invokes.Clear();
            coroutines.Clear();
            Application.loadedLevelName = string.Empty;
        }

        static bool Runs(MonoBehaviour b) => b != null && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        // Engine messages and SendMessage find the method by name at any visibility, along the base classes.
        internal static void Send(Component target, string method, object value = null)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (info == null) continue;
                info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : new[] { value }, null);
                return;
            }
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal bool done;
        IEnumerator routine;
        int resumeFrame;
        double resumeTime;
        Coroutine awaited;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal bool Ready => EngineLoop.frame >= resumeFrame && EngineLoop.now + 1e-6 >= resumeTime && (awaited == null || awaited.done);

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                EngineLoop.coroutines.Remove(this);
                return;
            }
            resumeFrame = EngineLoop.frame + 1;
            resumeTime = routine.Current is WaitForSeconds wait ? EngineLoop.now + wait.seconds : 0;
            awaited = routine.Current as Coroutine;
        }
    }
}
