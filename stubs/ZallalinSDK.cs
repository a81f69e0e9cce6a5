// Stand-in for the Zallalin ad and billing SDK: no ad is shown and nothing is sold. Ad requests
// are logged; every bill answers unpaid unless a test's own call has paid the next one.
using UnityEngine;

public class ZallalinComponent : MonoBehaviour
{
    public virtual void BuySucceeded() { }
}

public class ZallalinSDK : MonoBehaviour
{
    static ZallalinSDK instance;
    int priority;
    int purchases;
    bool nextBillPaid;

    public static ZallalinSDK Instance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("ZallalinSDK");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<ZallalinSDK>();
        }
        return instance;
    }

    public void ShowInterstisialAdmob(string placement) => Debug.Log("ZallalinSDK: interstitial requested, none shown");

    public void change_priority(int value)
    {
        priority = value;
        Debug.Log("ZallalinSDK: ad priority " + priority);
    }

    public void BillItem(ZallalinComponent buyer, string id)
    {
        Debug.Log("ZallalinSDK: bill " + id + (nextBillPaid ? ": paid" : ": unpaid"));
        if (!nextBillPaid) return;
        nextBillPaid = false;
        purchases++;
        buyer.BuySucceeded();
    }

    public int TotalPurchaseCount() => purchases;

    /// <summary>For tests only: the next bill is paid.</summary>
    public void PayNextBillForTest() => nextBillPaid = true;
}
