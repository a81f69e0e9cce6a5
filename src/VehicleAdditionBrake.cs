/*
 * Adds extra deceleration to a vehicle while it is braking at speed. Each frame it checks the
 * car's inputs and, when braking applies, shortens the rigidbody's velocity without changing its
 * direction. The component disables itself at start when no car is assigned.
 */
using UnityEngine;

public class VehicleAdditionBrake : MonoBehaviour
{

    public RCCCarControllerV2 targetCar;
    private Rigidbody targetRigidbody;

    public float minApplyBrakeSpeed = 10; // 平行刹车施加最小速度
    public float additionBrakeSpeed = 20; // 平行刹车减速的大小
    public float currentSpeed;

    public bool inAdditionBrake = false;

    private Vector3 velocity = Vector3.zero;

    void Reset()
    {
        targetCar = transform.gameObject.GetComponent<RCCCarControllerV2>();
    }

    void Start()
    {
        if (targetCar != null)
        {
            targetRigidbody = targetCar.gameObject.GetComponent<Rigidbody>();
        }
        else
            enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        inAdditionBrake = CheckBrakeState(targetCar, ref targetRigidbody, ref currentSpeed, minApplyBrakeSpeed);
        velocity = targetRigidbody.velocity;

        if (inAdditionBrake)
        {
            ApplyAdditionBrake();
        }
    }
    void ApplyAdditionBrake()
    {
        velocity = targetRigidbody.velocity;
        // Dividing by 3.6 turns km/h into m/s; at 20, this removes about 5.56 m/s for each second
        // of frame time.
        targetRigidbody.velocity = velocity.normalized * (velocity.magnitude - Time.deltaTime * (additionBrakeSpeed / 3.6f));
    }

    public static bool CheckBrakeState(RCCCarControllerV2 vehicle, ref Rigidbody vehicleRigidbody, ref float currentSpeed,float minApplyBrakeSpeed )
    {
        bool result = false;
        if (vehicle != null)
        {
            if (vehicleRigidbody == null)
            {
                vehicleRigidbody = vehicle.GetComponent<Rigidbody>();
            }
            currentSpeed = vehicle.speed;
            // Below minApplyBrakeSpeed, the result stays false whatever the inputs.
            if (currentSpeed >= minApplyBrakeSpeed)
            {
                // In the car's local space, positive z means moving forward. Braking counts as the
                // handbrake, the brake while going forward, or the gas while rolling backward.
                Vector3 relativeVelocity = vehicleRigidbody.transform.InverseTransformVector(vehicleRigidbody.velocity);

                if (!result && vehicle.handbrakeInput > 0.1f)
                    result = true;

                if (!result && relativeVelocity.z > 0.1f && vehicle.brakeInput > 0.1f)
                    result = true;

                if (!result && relativeVelocity.z < -0.1 && vehicle.gasInput > 0.1f)
                    result = true;
                
            }

        }
        return result;
    }
}
