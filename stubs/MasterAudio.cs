// Stand-in for the Master Audio asset package (DarkTonic.MasterAudio): a sound device that plays
// nothing, logs what it is asked to play and keeps which playlist plays.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
        static PlaylistController controller;

        public static PlaylistController OnlyPlaylistController
        {
            get
            {
                if (controller == null)
                {
                    GameObject go = new GameObject("PlaylistController");
                    DontDestroyOnLoad(go);
                    controller = go.AddComponent<PlaylistController>();
                }
                return controller;
            }
        }

        public static void PlaySound(string sound) => Debug.Log("MasterAudio: sound " + sound);

        public static void StartPlaylist(string playlist)
        {
            OnlyPlaylistController.PlaylistName = playlist;
            OnlyPlaylistController.PlaylistState = PlaylistController.PlaylistStates.Playing;
            Debug.Log("MasterAudio: playlist " + playlist);
        }
    }

    public class PlaylistController : MonoBehaviour
    {
        public enum PlaylistStates { Stopped, Playing }

        public string PlaylistName { get; internal set; }
        public PlaylistStates PlaylistState { get; internal set; }
    }
}
