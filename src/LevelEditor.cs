/*
 * Inspector buttons that load or save the level through a MissionHandle on the same object, or
 * destroy every child.
 */
using UnityEngine;

public class LevelEditor : MonoBehaviour {

	[EasyEditor.Inspector]
	public void LoadLevel(){
		MissionHandle missionHandle = GetComponent<MissionHandle>();
		missionHandle.LoadNode();
	}
	
	[EasyEditor.Inspector]
	public void SaveData(){
		MissionHandle missionHandle = GetComponent<MissionHandle>();
		missionHandle.SaveNodes();
		
		GUILayout.Space(5);
	}
	
	[EasyEditor.Inspector]
	public void ClearLevel(){
		int childCount = transform.childCount;
		
		// clear previously saved nodes.
		for(int counter = childCount-1; counter >= 0 ; counter--)
		{
			// Children are removed from the last index down, because each immediate destroy shifts
			// the later indices.
			DestroyImmediate(transform.GetChild(counter).gameObject);
		}
	}
}
