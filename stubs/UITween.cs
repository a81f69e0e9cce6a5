// Stand-in for the eeGames UI tween widget (eeGames.Widget.UITween): shows or hides its object by scale.
using UnityEngine;

namespace eeGames.Widget
{
    public class UITween : MonoBehaviour
    {
        public void Show() => transform.localScale = Vector3.one;
        public void Hide() => transform.localScale = Vector3.zero;
    }
}
