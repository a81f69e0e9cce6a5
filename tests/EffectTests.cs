/*
 * Checks FlyingMoney and GetRewardAnim, which clone a coin Transform that sits under a canvas. The
 * copy rises, flies to a FinalPosition or GoldFinalPosition, is reparented to it and fades out.
 * The copy is found by its "(Clone)" name and must end up destroyed, while the original coin
 * stays.
 */
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest
{
    static Transform MakeCoin()
    {
        Transform canvas = new GameObject("Canvas").transform;
        Transform coin = new GameObject("Coin").transform;
        coin.SetParent(canvas);
        return coin;
    }

    [Fact]
    public void FlyingMoneyRisesFliesToTheFinalPositionAndFades()
    {
        Transform final = Make<FinalPosition>("Final").transform;
        final.position = new Vector3(100, 50, 0);
        FlyingMoney money = Make<FlyingMoney>("Money", m => m.targetText = MakeCoin());
        money.PlayAnim();
        Transform copy = GameObject.Find("Coin(Clone)").transform;
        Run(0.4f);
        // After 0.4 s the copy is still on its way up, between 1 and 19.9.
        Assert.InRange(copy.position.y, 1, 19.9f);
        Run(1.5f);
        // By 1.9 s the copy sits exactly on the destination as its child, and by 2.1 s it is
        // destroyed while targetText is not.
        Assert.Equal(final.position, copy.position);
        Assert.Same(final, copy.parent);
        Run(0.2f);
        Assert.False(copy);
        Assert.True(money.targetText);
    }

    [Fact]
    public void FlyingMoneyWithoutDestinationFadesWhereItRose()
    {
        FlyingMoney money = Make<FlyingMoney>("Money");
        money.PlayAnim();
        // With no targetText set, PlayAnim makes no copy.
        Assert.Null(GameObject.Find("Coin(Clone)"));

        money.targetText = MakeCoin();
        money.PlayAnim();
        Transform copy = GameObject.Find("Coin(Clone)").transform;
        // Without a FinalPosition the copy rises to 20 and fades through its CanvasGroup alpha; it
        // is gone by 1.1 s.
        Run(0.9f);
        Assert.Equal(20, copy.position.y);
        Assert.InRange(copy.GetComponent<CanvasGroup>().alpha, 0.01f, 0.99f);
        Run(0.2f);
        Assert.False(copy);

        // A second PlayAnim in mid-flight does not keep the first copy alive: that copy is still
        // gone 1.1 s after its own start, and no copy is left 1.6 s after the second call.
        money.PlayAnim();
        copy = GameObject.Find("Coin(Clone)").transform;
        Run(0.5f);
        money.PlayAnim();
        Run(0.6f);
        Assert.False(copy);
        Run(1f);
        Assert.Null(GameObject.Find("Coin(Clone)"));
    }

    [Fact]
    public void RewardFliesToTheGoldPositionWhenAsked()
    {
        Make<FinalPosition>("Final").transform.position = new Vector3(100, 100, 0);
        Transform gold = Make<GoldFinalPosition>("Gold").transform;
        gold.position = new Vector3(5, 5, 0);
        GetRewardAnim reward = Make<GetRewardAnim>("Reward", r =>
        {
            r.targetText = MakeCoin();
            // useGoldPosition makes the copy fly to the GoldFinalPosition even though a
            // FinalPosition also exists.
            r.useGoldPosition = true;
        });
        reward.PlayAnim();
        Transform copy = GameObject.Find("Coin(Clone)").transform;
        Run(1.9f);
        Assert.Equal(gold.position, copy.position);
        Assert.Same(gold, copy.parent);
        Run(0.2f);
        Assert.False(copy);
    }
}
