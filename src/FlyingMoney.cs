/*
 * Runs a three-stage UI animation on a fresh clone of targetText: it rises by moveUpDistance,
 * flies to the scene's FinalPosition, then fades out and is destroyed. The stages chain through
 * tween completion callbacks, and SetUpdate(true) makes them use unscaled time so they still run
 * while the game is paused. The clone is passed between stages in the shared _targetObj field, and
 * each stage captures a local copy to restore or destroy.
 */
using UnityEngine;
using DG.Tweening;
public class FlyingMoney : MonoBehaviour {

    public Transform targetText;
    Transform _targetObj;

    public float animTime = 2;
    public float moveUpDistance = 20;
    public float moveUpTimePecent = 0.4f;
    float disappearTimepesent = 0.1f;
    public Ease loopType = Ease.OutExpo;
	// Use this for initialization
	void Start () {
	
	}
    [ContextMenu("PlayAnim")]
    public void PlayAnim()
    {
        if (targetText)
        {
            // Each step hands its own copy back to _targetObj, so overlapping plays do not interfere.
            Transform copy = _targetObj = Instantiate(targetText, targetText.position,  targetText.rotation);
            _targetObj.gameObject.SetActive(true);
            _targetObj.parent = targetText.parent;
            _targetObj.localScale = Vector3.one;
            _targetObj.DOMoveY(_targetObj.position.y + moveUpDistance, animTime * moveUpTimePecent).SetUpdate(true).OnComplete(() => { _targetObj = copy; Anim2(); });       
        }
    }


    public void Anim2()
    {
        // The flight gets what remains after the rise and fade shares; with animTime 2 and a rise
        // share of 0.4, it takes 2*(1-0.4-0.1)=1.0s and the fade takes 0.2s.
        float time = animTime * (1 - moveUpTimePecent - disappearTimepesent);
        Transform copy = _targetObj;
        if (FindObjectOfType<FinalPosition>() != null)
        {
            Transform dest = FindObjectOfType<FinalPosition>().transform;
            _targetObj.SetParent(dest);

            _targetObj.DOMove(dest.position, time).SetUpdate(true).OnComplete(() => { _targetObj = copy; Anim3(); }).SetEase(loopType);
        }
        else
        {
            // Without a FinalPosition, the flight is skipped and the clone fades where it rose.
            Anim3();
        }
    }


    public void Anim3()
    {
        Transform copy = _targetObj;
        if (_targetObj.GetComponent<CanvasGroup>())
        {
            _targetObj.GetComponent<CanvasGroup>().DOFade(0, animTime * disappearTimepesent).SetUpdate(true).OnComplete(
                () => { Destroy(copy.gameObject); }
                );
        }
        else
        {
            _targetObj.gameObject.AddComponent<CanvasGroup>().DOFade(0, animTime * disappearTimepesent).SetUpdate(true).OnComplete(
               () => { Destroy(copy.gameObject); }
                );

        }
    }
}
