// Stand-in for the Unity engine: the plain components, assets, yield instructions and attributes
// the scripts use. Nothing is rendered, simulated or heard.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component { }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        /// <summary>
        /// Once Play is called, isPlaying stays true in this stub. In Unity it turns false when a
        /// non-looping clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("AudioSource: play " + clip?.name);
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute { }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }

    public static class GUILayout
    {
        public static void Space(float pixels) { }
    }
}
