using UnityEngine;

public class FirstPurchaseRewardButton : MonoBehaviour {

    /// <summary>
    /// The first-purchase buttons stay shown only while nothing has been bought.
    /// </summary>
    public static void CheckAllButtonState()
    {
        bool show = ZallalinSDK.Instance().TotalPurchaseCount() == 0;
        foreach (FirstPurchaseRewardButton button in FindObjectsOfType<FirstPurchaseRewardButton>())
        {
            button.gameObject.SetActive(show);
        }
    }
}
