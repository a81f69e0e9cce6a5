using UnityEngine;
using DG.Tweening;

public class FadeEffect {

    /// <summary>
    /// Waits out a fade of time seconds, then sends method to target.
    /// </summary>
    public static void DoFade(float time, GameObject target, string method)
    {
        DOVirtual.DelayedCall(time, () => target.SendMessage(method));
    }
}
