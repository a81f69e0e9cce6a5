using UnityEngine;
using System.Collections.Generic;

public class DailyBonusControl : MonoBehaviour {

    /// <summary>
    /// One item a day; DayBonusData fills each as a CoinItem.
    /// </summary>
    public List<MonoBehaviour> dayList = new List<MonoBehaviour>();
}
