using UnityEngine;

/// <summary>
/// Base of the page selectors: the page shown and how many there are.
/// </summary>
public class PageSelect : MonoBehaviour {

    public int nowPage;
    public int maxPage;
}
