/*
 * Plays a reward popup on a clone of targetText: it rises, flies to a marker, then fades and is
 * destroyed. Each stage receives the clone as a parameter instead of through a field. The
 * destination is the FinalPosition object, or GoldFinalPosition when useGoldPosition is set. All
 * tweens use unscaled time through SetUpdate(true).
 */
using UnityEngine;
using DG.Tweening;
public class GetRewardAnim : MonoBehaviour {

    public Transform targetText;


    public bool useGoldPosition;
    public float animTime = 2;
    public float moveUpDistance = 40;
    public float moveUpTimePecent = 0.5f;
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
            Transform _targetObj = Instantiate(targetText, targetText.position, targetText.rotation);
            _targetObj.gameObject.SetActive(true);
            _targetObj.parent = targetText.parent;
            _targetObj.localScale = Vector3.one;
            _targetObj.DOMoveY(_targetObj.position.y + moveUpDistance, animTime * moveUpTimePecent).SetUpdate(true).OnComplete(() => { Anim2(_targetObj); });
        }
    }

    public void Anim2(Transform _targetObj)
    {
        // With the defaults of animTime 2 and a rise share of 0.5, the rise takes 1s, the flight
        // 2*(1-0.5-0.1)=0.8s and the fade 0.2s.
        float time = animTime * (1 - moveUpTimePecent - disappearTimepesent);
        if (!useGoldPosition && FindObjectOfType<FinalPosition>() != null)
        {
            Transform dest = FindObjectOfType<FinalPosition>().transform;
            _targetObj.SetParent(dest);

            _targetObj.DOMove(dest.position, time).SetUpdate(true).OnComplete(() => { Anim3(_targetObj); }).SetEase(loopType);
        }
        else   if (useGoldPosition  )
        {
            // This branch does not test the search result, so a GoldFinalPosition must exist in
            // the scene whenever useGoldPosition is set.
            Transform dest = FindObjectOfType<GoldFinalPosition>().transform;
            _targetObj.SetParent(dest);

            _targetObj.DOMove(dest.position, time).SetUpdate(true).OnComplete(() => { Anim3(_targetObj); }).SetEase(loopType);
        }
        else
        {
            Anim3(_targetObj);
        }
    }
    

    public void Anim3(Transform _targetObj)
    {
        // The fade uses the clone's CanvasGroup, adding one if absent, and destroys the clone once
        // alpha reaches 0.
        if (_targetObj.GetComponent<CanvasGroup>())
        {
            _targetObj.GetComponent<CanvasGroup>().DOFade(0, animTime * disappearTimepesent).SetUpdate(true).OnComplete(() => { Destroy(_targetObj.gameObject); });
        }
        else
        {


            _targetObj.gameObject.AddComponent<CanvasGroup>().DOFade(0, animTime * disappearTimepesent).SetUpdate(true).OnComplete(() => { Destroy(_targetObj.gameObject); });
        }
    }
}
