/*
 * Checks the vehicle scripts on their own: a steering wheel dragged with the mouse, throttle and
 * steering moving a truck, pause, kinematic and brake states holding it still, and camera messages
 * choosing the follow target.
 */
using System;
using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
    /// <summary>
    /// A screen point on a circle of radius 50 around (357.5, 87.5), at the given angle counted
    /// from +x; OnWheel(90) is (357.5, 137.5, 0).
    /// </summary>
    static Vector3 OnWheel(float degrees) =>
        new Vector3(357.5f + 50 * MathF.Cos(degrees * Mathf.Deg2Rad), 87.5f + 50 * MathF.Sin(degrees * Mathf.Deg2Rad), 0);

    [Fact]
    public void SteeringWheelDragSetsSteerSpringsBackAndHidesWhilePaused()
    {
        Host.SetPlatform(RuntimePlatform.WindowsEditor);
        var car = Vehicle("Truck").GetComponent<CarController>();
        Host.Frame();
        // Dragging from 120.5 to 60.5 degrees turns the wheel by 60, so the asserts expect a steer
        // of 60 / divider and a drawn angle of 60.
        foreach (float angle in new[] { 120.5f, 90.5f, 60.5f, 60.5f }) Host.Mouse(OnWheel(angle), true);
        Assert.Equal(60 / car.divider, car.steer, 3);
        Assert.Equal(60, Host.Drawn[0].angle);
        Host.Mouse(OnWheel(60.5f), false);
        Host.Frames(5);
        Assert.Equal(0, car.steer);
        Host.SetAxis("Horizontal", 0.5f);
        Host.Frame();
        Assert.Equal(4 / car.divider, car.steer, 3);
        TimeController.isGamePaused = true;
        Host.Frame();
        Assert.Empty(Host.Drawn);
    }

    [Fact]
    public void ThrottleDrivesSteerTurnsAndPauseKinematicAndBrakesHold()
    {
        GameObject truck = Vehicle("Truck");
        var car = truck.GetComponent<CarController>();
        Host.SetAxis("Vertical", 1);
        Host.Run(1);
        // At full throttle the truck covers 10 units along +z in one second, and later 1 unit
        // along +x in 0.1 s, once a steer of 90 has turned it.
        Assert.Equal(10, truck.transform.position.z, 3);
        car.steer = 90;
        Host.Run(1);
        Assert.Equal(1, truck.transform.TransformDirection(Vector3.forward).x, 3);
        Vector3 before = truck.transform.position;
        car.Pause(true);
        Host.Run(0.5f);
        truck.rigidbody.isKinematic = true;
        car.Default();
        Host.Run(0.5f);
        truck.rigidbody.isKinematic = false;
        truck.SendMessage("ApplyBreaks");
        Host.Run(0.5f);
        // Pause, kinematic with Default, and the brakes each hold the truck for half a second, so
        // it ends where it was before them.
        Assert.Equal(before, truck.transform.position);
        Assert.Equal(0, car.steer);
        Host.SetAxis("Vertical", 0);
        Host.Frame();
        Host.SetAxis("Vertical", 1);
        Host.Run(0.1f);
        Assert.Equal(before.x + 1, truck.transform.position.x, 3);
    }

    [Fact]
    public void CameraMessagesSwitchTargetAndTheCameraFollows()
    {
        var follow = Host.Wire(MainCamera().AddComponent<SmoothFollow>());
        var pairs = new (string, Transform)[] {
            ("ChangeTarget", follow.changeTarget), ("ChangeTarget0", follow.changeTarget0), ("ChangeTarget1", follow.changeTarget1),
            ("SetTar", follow.setTar), ("target5", follow.target5Target), ("SetLastTarget", follow.lastTarget),
            ("truckFront", follow.truckFrontTarget), ("SetTar2", follow.setTar2) };
        foreach (var (message, expected) in pairs)
        {
            GameObject.FindWithTag("MainCamera").SendMessageUpwards(message);
            Assert.Same(expected, follow.target);
        }
        follow.setTar2.position = new Vector3(0, 0, 50);
        Host.Run(5);
        Assert.True(Vector3.Distance(new Vector3(0, 5, 40), follow.transform.position) < 0.01f);
        Assert.Equal(1, follow.transform.TransformDirection(Vector3.forward).z, 0);
    }
}
