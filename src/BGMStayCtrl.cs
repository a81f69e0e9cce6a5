/*
 * Keeps a MasterAudio playlist running. Shortly after start it plays the MusicName playlist, and
 * ChangeBGM switches between that playlist and the Car9name one. Each request starts the chosen
 * playlist when the single playlist controller is not playing or holds a different playlist name.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

/// <summary>
/// 常に流しておく
/// </summary>
public class BGMStayCtrl : MonoBehaviour
{
    public string Car9name;

    public string MusicName = "Cover";

    void Start()
    {
        // Invoke looks PlayBGM up by its string name, so renaming the method stops this delayed
        // call without a compile error.
        Invoke("PlayBGM", 0.1f);
    }

    void PlayBGM()
    {
        if (MasterAudio.OnlyPlaylistController.PlaylistState != PlaylistController.PlaylistStates.Playing)
        {
            MasterAudio.StartPlaylist(MusicName);
        }

        // The name check catches a controller that is already playing some other playlist, which
        // the state check alone would let continue.
        if (MasterAudio.OnlyPlaylistController.PlaylistName != MusicName)
        {
            MasterAudio.StartPlaylist(MusicName);
        }
    }

    /// <summary>
    /// Passing true selects Car9name; the default false selects MusicName, and both branches use
    /// the same two checks as PlayBGM.
    /// </summary>
    public void ChangeBGM(bool isCar9 = false)
    {
        if (isCar9)
        {
            if (MasterAudio.OnlyPlaylistController.PlaylistState != PlaylistController.PlaylistStates.Playing)
            {
                MasterAudio.StartPlaylist(Car9name);
            }

            if (MasterAudio.OnlyPlaylistController.PlaylistName != Car9name)
            {
                MasterAudio.StartPlaylist(Car9name);
            }
        }
        else
        {
            if (MasterAudio.OnlyPlaylistController.PlaylistState != PlaylistController.PlaylistStates.Playing)
            {
                MasterAudio.StartPlaylist(MusicName);
            }

            if (MasterAudio.OnlyPlaylistController.PlaylistName != MusicName)
            {
                MasterAudio.StartPlaylist(MusicName);
            }
        }
    }
}
