using UnityEngine;

public class UITween {

    /// <summary>
    /// Shows each tween widget whose object is named name.
    /// </summary>
    public static void ShowTween(string name)
    {
        foreach (eeGames.Widget.UITween tween in Object.FindObjectsOfType<eeGames.Widget.UITween>())
        {
            if (tween.name == name)
            {
                tween.Show();
            }
        }
    }
}
