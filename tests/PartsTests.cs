/*
 * Plays level 1 and checks game parts by their visible effects: the two control-change buttons
 * cycling the mobile input schemes, a traffic car steering between waypoints and braking for the
 * bus, the camera config, the mini-map arrow, a gate turned by tagged objects and a walking child.
 * Each test loads the level afresh before it starts.
 */
using UnityEngine;
using Xunit;
using static Game;

public class PartsTests
{
    [Fact]
    public void EachControlButtonStepsThroughTheSchemesAndStartsAgain()
    {
        Level(1);
        Steps(Script<CustomControls>().ChangeControl);
        // The level is loaded again because Steps needs the scheme to start at 0, and the first
        // button left it at 1.
        Level(1);
        Steps(Script<Custom_Change_Controller>().ChangeControl);
    }

    /// <summary>
    /// Four presses walk the cycle 0, 1, 2, 0, 1: scheme 1 shows SteeringButton and hides
    /// LeftRightButton, 2 does the reverse, and 0 shows MobileTiltButton, LeftMove and RightMove
    /// with LeftRightButton hidden.
    /// </summary>
    static void Steps(System.Action press)
    {
        RCC_MobileButtons buttons = Script<RCC_MobileButtons>();
        Assert.Equal(0, buttons.controllerType);
        press();
        Assert.Equal(1, buttons.controllerType);
        Assert.True(Find("SteeringButton").activeSelf);
        Assert.False(Find("LeftRightButton").activeSelf);
        press();
        Assert.Equal(2, buttons.controllerType);
        Assert.False(Find("SteeringButton").activeSelf);
        Assert.True(Find("LeftRightButton").activeSelf);
        press();
        Assert.Equal(0, buttons.controllerType);
        Assert.True(Find("MobileTiltButton").activeSelf);
        Assert.True(Find("LeftMove").activeSelf);
        Assert.True(Find("RightMove").activeSelf);
        Assert.False(Find("LeftRightButton").activeSelf);
        press();
        Assert.Equal(1, buttons.controllerType);
    }

    [Fact]
    public void ATrafficCarDrivesToItsWaypointsInsideTheZoneAndStandsOutside()
    {
        Level(1);
        GameObject car = Find("TrafficCar");
        WheelCollider wheel = Find<WheelCollider>("FL_Wheel");
        // Node0 at (0, 0, -20) lies 45 degrees to the right.
        car.transform.position = new Vector3(-10, 0, -30);
        Frames(1);
        // The steer is 45 times the sideways share of the way to the target: offset (10, 0, 10)
        // gives 45 * 10 / sqrt(200) = 31.82.
        Assert.Equal(31.82f, wheel.steerAngle, 2);
        Assert.Equal(50, wheel.motorTorque);
        Assert.Equal(0, wheel.brakeTorque);
        Assert.False(car.GetComponent<Rigidbody>().isKinematic);

        // Within 2 units of Node0 it takes Node1, at (20, 0, 0).
        car.transform.position = new Vector3(0, 0, -21);
        Frames(2);
        // Offset (20, 0, 21) is 29 long, so the steer is 45 * 20 / 29.
        Assert.Equal(45f * 20 / 29, wheel.steerAngle, 2);

        // Outside the zone the car turns kinematic, drops drive to 0 and brakes at 150, while the
        // steer angle keeps its last value.
        car.transform.position = new Vector3(500, 0, 0);
        Frames(1);
        Assert.True(car.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(0, wheel.motorTorque);
        Assert.Equal(150, wheel.brakeTorque);
        Assert.Equal(45f * 20 / 29, wheel.steerAngle, 2);
    }

    [Fact]
    public void AfterTheLastWaypointACarHeadsForTheFirst()
    {
        Level(1);
        Transform car = Find("TrafficCar").transform;
        // One unit short of each node is within the 2-unit reach, so the car advances through
        // Node0 to Node3.
        for (int i = 0; i < 4; i++)
        {
            car.position = Find("Node" + i).transform.position + new Vector3(0, 0, -1);
            Frames(1);
        }
        // One more frame, as for Node1 above, before the wrapped target shows in the steer.
        Frames(1);
        // From (-20, 0, -1), Node0 lies 20 to the right and 19 behind.
        Assert.Equal((float)(45 * 20 / System.Math.Sqrt(761)), Find<WheelCollider>("FL_Wheel").steerAngle, 2);
    }

    [Fact]
    public void ABusInACarsSensorBrakesItUntilItLeavesAndAHitSoundsTheAlarm()
    {
        Level(1);
        Collider car = Find<Collider>("TrafficCar");
        WheelCollider wheel = Find<WheelCollider>("FL_Wheel");
        // The bus in the car's trigger sounds the horn once and holds the brake at 150 with no
        // drive.
        Engine.Touch(Bus, car);
        Frames(2);
        Assert.Equal(1, Printed("sound: trafficHorn on TrafficCar"));
        Assert.True(Script<S_Traffic_CarController>().isBreaking);
        Assert.Equal(150, wheel.brakeTorque);
        Assert.Equal(0, wheel.motorTorque);

        // When the bus leaves, braking ends and drive returns to 50; a collision then sounds the
        // alarm once, with no frame run.
        Engine.Untouch(Bus, car);
        Frames(1);
        Assert.False(Script<S_Traffic_CarController>().isBreaking);
        Assert.Equal(50, wheel.motorTorque);

        Engine.Collide(Bus, car);
        Assert.Equal(1, Printed("sound: hitAlarm on TrafficCar"));
    }

    [Fact]
    public void TheCameraConfigSetsTheFollowCameraAndMeasuresTheBus()
    {
        Level(1);
        RCC_CameraConfig config = Find<RCC_CameraConfig>("Bus");
        // The scene's 0.5, raised as the bus wakes.
        Assert.Equal(1, config.height);
        config.SetCameraSettings();
        Assert.Equal(10, Script<RCC_Camera>().TPSDistance);
        Assert.Equal(1, Script<RCC_Camera>().TPSHeight);
        // The bus's 2.5 x 3 x 10 box about (100, 1.5, 0), with the origin: 101.25 wide.
        Assert.Equal(50.625f, RCC_CameraConfig.MaxBoundsExtent(Find("Bus").transform));
    }

    [Fact]
    public void TheMapRadiusIsTheSmallerHalfAndTheArrowTakesAWorldRotation()
    {
        Level(1);
        Assert.Equal(75, Script<InnerMap>().getMapRadius());
        Find("InnerMap").transform.rotation = Quaternion.Euler(0, 0, 30);
        Quaternion heading = Quaternion.Euler(0, 0, 90);
        // With the map turned 30 degrees, the arrow's world rotation must still match the heading;
        // only z and w are compared, as both rotations are about z alone.
        Script<MapArrow>().rotate(heading);
        Quaternion arrow = Find("MapArrow").transform.rotation;
        Assert.Equal(heading.z, arrow.z, 4);
        Assert.Equal(heading.w, arrow.w, 4);
    }

    [Fact]
    public void OnlyTheBusTurnsAPlayerObjectTo90AndAPlayer1ObjectTo0()
    {
        Level(1);
        GameObject gate = Find("Gate");
        // A touch from the traffic car leaves the gate unturned; a Player tag then turns it to 90
        // about y and Player1 back to 0.
        Engine.Touch(Find<Collider>("TrafficCar"), gate.GetComponent<Collider>());
        Assert.Equal(Quaternion.identity, gate.transform.localRotation);
        Enter("Gate");
        Assert.Equal(Quaternion.Euler(0, 90, 0), gate.transform.localRotation);
        gate.tag = "Player1";
        Enter("Gate");
        Assert.Equal(Quaternion.Euler(0, 0, 0), gate.transform.localRotation);
    }

    [Fact]
    public void AChildWalksAtSevenTenthsSpeed()
    {
        Level(1);
        Animator child = Find<Animator>("childWalk");
        Assert.True(child.GetBool("ToWalk"));
        Assert.Equal(0.7f, child.speed);
    }
}
