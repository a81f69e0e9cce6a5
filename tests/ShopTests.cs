/*
 * Tests that run a PurchaseTargetItem purchase through the ZallalinSDK singleton and count the
 * first-purchase rewards it grants.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
    /// <summary>
    /// Incremented by the item's firstPurchaseReward listener; xUnit creates a new test class
    /// instance for each test, so every test starts at zero.
    /// </summary>
    int rewards;

    PurchaseTargetItem MakeItem() => Make<PurchaseTargetItem>("NoAds", p =>
    {
        p.purchaseId = "noads";
        p.testInfoText = p.gameObject.AddComponent<Text>();
        p.firstPurchaseReward.AddListener(() => rewards++);
    });

    [Fact]
    public void FirstPaidPurchaseGrantsTheRewardOnce()
    {
        FirstPurchaseRewardButton button = Make<FirstPurchaseRewardButton>("FirstPurchase");
        PurchaseTargetItem item = MakeItem();
        ZallalinSDK.Instance().PayNextBillForTest();
        item.OnPurchase();
        Assert.Equal("NoAds-> purchased _> Removead : True", item.testInfoText.text);
        Assert.Equal(1, rewards);
        Assert.False(button.gameObject.activeSelf);

        // A second paid purchase adds to the total count of 2, but the reward count must stay at
        // 1.
        ZallalinSDK.Instance().PayNextBillForTest();
        item.OnPurchase();
        Assert.Equal(1, rewards);
        Assert.Equal(2, ZallalinSDK.Instance().TotalPurchaseCount());
    }

    [Fact]
    public void UnpaidPurchaseGrantsNothing()
    {
        FirstPurchaseRewardButton button = Make<FirstPurchaseRewardButton>("FirstPurchase");
        PurchaseTargetItem item = MakeItem();
        // No bill is paid here, so the test expects an unpaid log line, no info text and the
        // button still active.
        item.OnPurchase();
        Assert.Equal(1, Count("bill noads: unpaid"));
        Assert.Equal(string.Empty, item.testInfoText.text);
        Assert.Equal(0, rewards);
        Assert.True(button.gameObject.activeSelf);
    }
}
