using UnityEngine;

public class VehicleController : MonoBehaviour {

    /// <summary>
    /// Set while the player sits in the car.
    /// </summary>
    public bool isCanUse;
}
