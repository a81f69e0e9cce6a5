using UnityEngine;

/// <summary>
/// Marker component: GetRewardAnim flies copies here when useGoldPosition is set.
/// </summary>
public class GoldFinalPosition : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
