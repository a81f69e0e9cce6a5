/*
 * Drives the car scripts through SceneTest's Make and Run. Key presses on V and C get the player
 * into and out of a VehicleController, and observers hear RideCar and UnRideCar through
 * NotificationCenter. VehicleAdditionBrake is checked against RCCCarControllerV2 cars built by
 * MakeCar from a speed in km/h and fixed pedal inputs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CarTests : SceneTest
{
    /// <summary>
    /// The method names must equal the observed notification names, since AddObserver is given only
    /// the listener and the name.
    /// </summary>
    class RideListener : MonoBehaviour
    {
        public List<Notification> heard = new List<Notification>();
        void RideCar(Notification notification) => heard.Add(notification);
        void UnRideCar(Notification notification) => heard.Add(notification);
    }

    [Fact]
    public void KeysGetInAndOutOfTheCar()
    {
        VehicleController car = Make<VehicleController>("Car");
        GoUpTriger trigger = Make<GoUpTriger>("Trigger", t => t.car = car.gameObject);
        RideListener listener = Make<RideListener>("Listener");
        NotificationCenter.DefaultCenter.AddObserver(listener, "RideCar");
        NotificationCenter.DefaultCenter.AddObserver(listener, "UnRideCar");

        // A key counts as down only in the frame after PressKey, so 0.04 s is enough for one Ride
        // sound; the car is expected to stay unusable until about a second later.
        Input.PressKey(KeyCode.V);
        Run(0.04f);
        Assert.Equal(1, Count("sound Ride"));
        Assert.False(car.isCanUse);
        Run(1);
        Assert.True(car.isCanUse);
        Assert.Equal("RideCar", listener.heard[0].name);
        Assert.Same(trigger, listener.heard[0].data["RideCar"]);

        // C gets out again; after 1.04 s the car is unusable and UnRideCar is the second
        // notification heard.
        Input.PressKey(KeyCode.C);
        Run(1.04f);
        Assert.False(car.isCanUse);
        Assert.Equal("UnRideCar", listener.heard[1].name);

        // A plain Collider sent through SendMessage is enough to switch havePeople on and off.
        Collider person = new GameObject("Person").AddComponent<Collider>();
        trigger.gameObject.SendMessage("OnTriggerEnter", person);
        Assert.True(trigger.havePeople);
        trigger.gameObject.SendMessage("OnTriggerExit", person);
        Assert.False(trigger.havePeople);
    }

    static RCCCarControllerV2 MakeCar(float forwardSpeed, float handbrake, float brake, float gas)
    {
        GameObject go = new GameObject("Car");
        // The speed is given in km/h and stored as metres per second along z: 36 / 3.6 = 10.
        go.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, forwardSpeed / 3.6f);
        RCCCarControllerV2 car = go.AddComponent<RCCCarControllerV2>();
        car.handbrakeInput = handbrake;
        car.brakeInput = brake;
        car.gasInput = gas;
        return car;
    }

    [Fact]
    public void HandbrakeSlowsTheCarByTheExtraBrake()
    {
        RCCCarControllerV2 car = MakeCar(36, 1, 0, 0);
        VehicleAdditionBrake brake = Make<VehicleAdditionBrake>("Brake", b => b.targetCar = car);
        Run(1);
        Assert.True(brake.inAdditionBrake);
        Assert.InRange(car.speed, 15.9f, 16.5f);
    }

    [Theory]
    [InlineData(36, 0, 1, 0, true)]
    [InlineData(-36, 0, 0, 1, true)]
    [InlineData(-36, 0, 1, 0, false)]
    [InlineData(36, 0, 0, 1, false)]
    [InlineData(9, 1, 1, 1, false)]
    public void ExtraBrakeAppliesOnlyWhenBrakingAgainstTheMotion(float speed, float handbrake, float brake, float gas, bool slows)
    {
        RCCCarControllerV2 car = MakeCar(speed, handbrake, brake, gas);
        Make<VehicleAdditionBrake>("Brake", b => b.targetCar = car);
        Run(0.5f);
        Assert.Equal(slows, car.speed < System.Math.Abs(speed) - 1);
    }

    [Fact]
    public void ExtraBrakeWithoutACarDisablesItself()
    {
        // Without a targetCar, the brake is expected to switch itself off within the first frames.
        VehicleAdditionBrake brake = Make<VehicleAdditionBrake>("Brake");
        Run(0.04f);
        Assert.False(brake.enabled);
    }
}
