/*
 * Test helpers: one spawns the DailyBonusCanvas prefab from Resources, and the other clears the
 * reward flag and stores a day-of-year one day further back on each call.
 */
using UnityEngine;
using System;

public class DailyBonusExample : MonoBehaviour {
	public int d = 0;
	public void OnOpen(){
		Instantiate(Resources.Load("DailyBonusCanvas"));
		
		
				}
	public void OneDayLater(){
		DateTime changetime;//时间 
	    DateTime now = DateTime.Now;  
		changetime = now.AddDays(-(++d));
		
		PlayerPrefs.SetInt("HasGotReward",0); 
		PlayerPrefs.SetInt("NowDay",changetime.DayOfYear);
		Debug.Log("OneDayLater");
		
	}
}
