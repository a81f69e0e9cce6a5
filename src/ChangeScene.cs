using UnityEngine;
using DG.Tweening;

public class ChangeScene {

    /// <summary>
    /// Loads scene after delay seconds.
    /// </summary>
    public static void StartChange(string scene, float delay)
    {
        DOVirtual.DelayedCall(delay, () => Application.LoadLevel(scene));
    }
}
