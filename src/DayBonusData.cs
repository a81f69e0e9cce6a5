/*
 * Holds per-day reward settings and writes them into the daily bonus control's day items as icon,
 * normal and ad reward text, and day label.
 */
using UnityEngine;
using UnityEngine.UI;
public class DayBonusData : MonoBehaviour {

    public DailyBonusControl dailyBonusControl;
    [System.Serializable]
    public class dayData
{
    public Sprite moneyicon;
    public int money;
    public int aDMoney;
    public string dayname = "DAY1";
}
    public dayData[] datDatas;
	// Use this for initialization
	void Start () {
        // Searches the scene only when no control was assigned.
        if (dailyBonusControl == null)
        {
            dailyBonusControl = FindObjectOfType<DailyBonusControl>();
        }
    }
    [ContextMenu("FreshData")]
    public void FreshData()
    {
        // datDatas is read at the same index, so it needs at least as many entries as dayList;
        // each item is cast to CoinItem.
        for (int i = 0; i < dailyBonusControl.dayList.Count; i++)
		{
            CoinItem mycoinItem = (CoinItem)dailyBonusControl.dayList[i];
            mycoinItem.icon.sprite = datDatas[i].moneyicon;
            mycoinItem.icon.SetNativeSize();
            mycoinItem.nomalReward.text = "+" + datDatas[i].money;
            mycoinItem.ADReward.text = "+" + datDatas[i].aDMoney;
            mycoinItem.dayText.text = datDatas[i].dayname;
		}
    }

}
