/*
 * Sends the configured purchase id to the SDK's billing call and, on success, shows a status
 * message; the reward runs only on a first overall purchase.
 */
using UnityEngine;

public class PurchaseTargetItem : ZallalinComponent
{
    public UnityEngine.UI.Text testInfoText;
    public string purchaseId = string.Empty;
    public bool removeAds = true;
    public UnityEngine.Events.UnityEvent firstPurchaseReward = new UnityEngine.Events.UnityEvent();

    public void OnPurchase()
    {
        ZallalinSDK.Instance().BillItem(this, purchaseId);
    }

    public override void BuySucceeded()
    {
        string info = name + "-> purchased _> Removead : " + removeAds;
        if (testInfoText != null)
        {
            testInfoText.text = info;
        }
        Debug.Log(info);

        // The reward depends on the SDK's total across all purchases, not this item's, so it fires
        // only when that total is exactly one.
        if (ZallalinSDK.Instance().TotalPurchaseCount() == 1)
        {
            if (firstPurchaseReward != null)
            {
                firstPurchaseReward.Invoke();
            }
            FirstPurchaseRewardButton.CheckAllButtonState();
        }
    }
}
