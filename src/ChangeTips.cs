/*
 * Cycles a tip image through tipsSprite on a repeating timer, fading each new sprite in from fully
 * transparent over half a second.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class ChangeTips : MonoBehaviour {

    public string[] strs;
    public int nowIndex;

    public float changetime = 2.0f;

    public Image tipsImage;
    public Sprite[] tipsSprite;
	// Use this for initialization
	void Start () {
        nowIndex = Random.Range(0,strs.Length);
        Change();
    }

    void Change()
    {
        nowIndex += 1;
        if (nowIndex >= tipsSprite.Length)
        {
            nowIndex = 0;
        }
          tipsImage.sprite = tipsSprite[nowIndex];
          // Change reschedules itself on every call, so a new tip shows every changetime seconds.
          Invoke("Change",changetime);
          tipsImage.color = new Color(tipsImage.color.r,tipsImage.color.g, tipsImage.color.b,0);
          tipsImage.DOFade(1, 0.5f);
    }
}
