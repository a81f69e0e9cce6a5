// Stand-in for the car controller asset package (RCCCarControllerV2): the speed comes from the
// car's Rigidbody, and a host sets the inputs as a player's input would.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float handbrakeInput;
    public float brakeInput;
    public float gasInput;

    /// <summary>In km/h.</summary>
    public float speed => GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
}
