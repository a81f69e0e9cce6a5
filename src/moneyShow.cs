/*
 * Polls the user's money or gold twice a second and hands it to the inherited counter, which
 * animates any change. The poll loop runs until the object is disabled, when the base class stops
 * the coroutine.
 */
using UnityEngine;
using System.Collections;

public class moneyShow : NumberShowWithAnim
{
    public enum moneyType
    {
        money, gold
    }

    public moneyType _moneyType;
    // Use this for initialization
    public override void OnEnable()
    {
        base.OnEnable();
    }
    public override void OnDisable()
    {
        base.OnDisable();

    }
    public override IEnumerator DoUpdate()
    {

        if (_moneyType == moneyType.money)
        {
            // The first call shows the current value directly.
            FreashCoins(Main.Sington().GetUserData().money);
            while (true)
            {
                // With a zero time scale WaitForSeconds would not advance, so waiting on real time
                // keeps polling alive while paused.
                if (TimeManager.scale == 0)
                {
                    yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.5f));
                }
                else
                {
                    yield return new WaitForSeconds(0.5f);
                }
                FreashCoins(Main.Sington().GetUserData().money);
            }
        }
        else if (_moneyType == moneyType.gold)
        {
            FreashCoins(Main.Sington().GetUserData().gold);
            while (true)
            {
                if (TimeManager.scale == 0)
                {
                    yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.5f));
                }
                else
                {
                    yield return new WaitForSeconds(0.5f);
                }
                FreashCoins(Main.Sington().GetUserData().gold);
            }
        }


    }

}
