/*
 * Plays the Help tween on enable; buttons load Cover or SceneSelect.
 */
using UnityEngine;

public class HelpCtrl : MonoBehaviour {

	void OnEnable(){
		UITween.ShowTween("Help");
	}
	public void OnBack(){
		ChangeScene.StartChange("Cover",2.0f);
	}
	public void OnPlay(){
		ChangeScene.StartChange("SceneSelect",2.0f);
	}
}
