/*
 * Handles riding the car: V or C starts a fade naming DoRide or DoUnRide and plays the Ride sound;
 * those methods switch the car's VehicleController.isCanUse and post RideCar or UnRideCar with
 * this component under key RideCar.
 */
using UnityEngine;
using System.Collections;

public class GoUpTriger : MonoBehaviour {

	public GameObject car;
	/// <summary>
	/// Set true when any collider enters this trigger and false when any collider leaves.
	/// </summary>
	public bool havePeople;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.V)){
			FadeEffect.DoFade(1,gameObject,"DoRide");
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Ride");
		}
		if(Input.GetKeyDown(KeyCode.C)){
			FadeEffect.DoFade(1,gameObject,"DoUnRide");
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Ride");
		}
	}
	void DoUnRide()
	{
		Hashtable data = new Hashtable();
		data.Add("RideCar",this);
		car.GetComponent<VehicleController>().isCanUse = false;
		NotificationCenter.DefaultCenter.PostNotification(this,"UnRideCar",data);
	}
	void DoRide()
	{
		car.GetComponent<VehicleController>().isCanUse = true;
		Hashtable data = new Hashtable();
		data.Add("RideCar",this);
		NotificationCenter.DefaultCenter.PostNotification(this,"RideCar",data);
	}
	void OnTriggerEnter(Collider other) {
		havePeople = true;
	}
	void OnTriggerExit(Collider other) {
		havePeople = false;
	}
}
