/*
 * Shows or hides a panel, either through its UITween list or, when that list is empty, by scaling
 * the object to one or zero, and records the state in isShow. The static instance is assigned in
 * Start, so it is null before then and refers to the last copy that started.
 */
using UnityEngine;

public class LevelAndScenePanelControl : MonoBehaviour {

    private static LevelAndScenePanelControl _instance = null;

    public static LevelAndScenePanelControl instance
    {
        get
        {
            return _instance;
        }
    }

    public bool isShow ;
    // Use this for initialization
    void Start () {
        _instance = this;
        isShow = false;
    }

    [ContextMenu("Show")]
    public void Show()
    {
        isShow = true;
        if (uitween.Length > 0)
        {
            for (int i = 0; i < uitween.Length; i++)
            {
                uitween[i].Show();
            }
        }
        else
        {
            transform.localScale = Vector3.one;
        }
    }

    [ContextMenu("Hide")]
    public void Hide()
    {
        isShow = false;

        if (uitween.Length > 0)
        {
            for (int i = 0; i < uitween.Length; i++)
            {
                uitween[i].Hide();
            }
        }
        else
        {
            transform.localScale = Vector3.zero;
        }
    }
    public eeGames.Widget.UITween [] uitween;
}
