using UnityEngine;
using DG.Tweening;

public class Loading {

    /// <summary>
    /// Shows loadingScene, then loads scene on the next frame.
    /// </summary>
    public static void LoadScene(string scene, string loadingScene)
    {
        Application.LoadLevel(loadingScene);
        DOVirtual.DelayedCall(0, () => Application.LoadLevel(scene));
    }
}
