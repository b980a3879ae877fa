/*
 * Tests the excavator site. Site loads a level and adds a VehicleController to the camera with an
 * excavator and three dumpers. The tests then dig with the joystick and park dumpers on trigger
 * bays, and check which vehicle drives, where the camera looks, and which sounds and dialogs
 * appear.
 */
using UnityEngine;
using Xunit;

public class ExcavatorTests : GameTest
{
    static VehicleController Site(int scene)
    {
        Level(scene);
        GameObject camera = GameObject.FindWithTag("MainCamera");
        // The listener starts off so the VehicleController test can see it switched on.
        camera.AddComponent<AudioListener>().enabled = false;
        Host.Wire(camera.AddComponent<SmoothFollow>());
        var site = camera.AddComponent<VehicleController>();
        (site.excavator1, site.dumper, site.dumper1, site.dumper2) = (Vehicle("Excavator"), Vehicle("Dumper"), Vehicle("Dumper1"), Vehicle("Dumper2"));
        GameObject[] vehicles = { site.excavator1, site.dumper, site.dumper1, site.dumper2 };
        // Vehicles are 2 by 1 by 4 boxes with rigidbodies, so they stand 10 apart to keep them
        // from touching and sending collision messages to each other.
        for (int i = 0; i < 4; i++) vehicles[i].transform.position = new Vector3(10 * i, 1, 0);
        // dumper1 and dumper2 start kinematic, so Driving shows when the hand-over reaches them.
        site.dumper1.rigidbody.isKinematic = site.dumper2.rigidbody.isKinematic = true;
        return Host.Wire(site);
    }

    static bool Driving(GameObject v) => !v.rigidbody.isKinematic && v.GetComponent<CarController>().enabled && v.GetComponent<Rotation>().enabled;

    [Fact]
    public void JoystickSwingsBodyAndHandsOverOncePickCountIsReached()
    {
        VehicleController site = Site(3);
        var digger = site.excavator1.AddComponent<excavatormovement>();
        (digger.hcamera, digger.joystick, digger.joyForward, digger.joyReverse) = (Camera.main, Box("joystick", new Vector3(3, -3, 0)), new Sprite(), new Sprite());
        digger.joystick.AddComponent<SpriteRenderer>();
        // The dig clip is 6 seconds long, the span the test waits from the first click to the full
        // swing back.
        digger.gameObject.AddComponent<Animation>().AddClip(new AnimationClip { length = 6 }, "Take 001");
        Host.Wire(digger, false);
        Host.Frame();
        digger.howManyTimesPick = 2;
        Host.Click(digger.joystick);
        Assert.True(digger.animation.IsPlaying("Take 001") && digger.excavatorinsand.activeSelf);
        Assert.Same(digger.joyReverse, digger.joystick.GetComponent<SpriteRenderer>().sprite);
        Host.Run(1);
        Host.Click(digger.joystick);
        Host.Run(2);
        Assert.True(digger.sandindumper.activeSelf && !digger.excavatorinsand.activeSelf);
        // Three seconds in, the body has swung so its forward z is below 0.9; after six it is back
        // above 0.99, facing +z.
        Assert.True(digger.excavatorbody.transform.TransformDirection(Vector3.forward).z < 0.9f);
        Host.Run(3);
        Assert.True(digger.fillAgainTextMesh.activeSelf && digger.excavatorbody.transform.TransformDirection(Vector3.forward).z > 0.99f);
        Assert.Same(digger.joyForward, digger.joystick.GetComponent<SpriteRenderer>().sprite);
        Assert.False(Driving(site.dumper));
        Host.Click(digger.joystick);
        // With the pick count at 2, this click and six more seconds end the digging: the joystick
        // hides and the dumper drives.
        Host.Run(6);
        Assert.True(digger.dumperArrow.activeSelf && !digger.joystick.activeSelf && Driving(site.dumper));
        Assert.Same(Follow().changeTarget, Follow().target);
    }



    [Fact]
    public void VehicleControllerKeepsChosenExcavatorAndLetsEachDumperDrive()
    {
        PlayerPrefs.SetInt("choice", 1);
        VehicleController site = Site(3);
        Host.Frame();
        Assert.True(!site.exc[0].activeSelf && site.exc[1].activeSelf && !site.exc[2].activeSelf);
        Assert.True(site.dumper.rigidbody.isKinematic && site.GetComponent<AudioListener>().enabled);
        site.dumper.GetComponent<CarController>().Pause(true);
        site.ChangeCar();
        site.SecondCar();
        site.finalCar();
        Assert.True(Driving(site.dumper) && Driving(site.dumper1) && Driving(site.dumper2));
        Host.SetAxis("Vertical", 1);
        // Only site.dumper is braked: under full throttle for a second it stays at z 0 while
        // dumper1 moves 10.
        site.ApplyBreaks(true);
        Host.Run(1);
        Assert.Equal(0, site.dumper.transform.position.z);
        Assert.Equal(10, site.dumper1.transform.position.z, 3);
    }

    [Fact]
    public void DumperBaysSnapHandOverOnceAndGreenBayWins()
    {
        VehicleController site = Site(3);
        GameObject dumper = site.dumper;
        var bays = Host.Wire(dumper.AddComponent<Detection4>(), false);
        (bays.parkingRef1.transform.position, bays.parkingRef0.transform.position) = (new Vector3(3, 0, 20), new Vector3(3, 0, 40));
        site.ChangeCar();
        // Parking1 at z 20 snaps the dumper to parkingRef1's x and z at its own height of 1,
        // giving (3, 1, 20).
        Enter(dumper, Trigger("Parking1", 20));
        Assert.True(dumper.rigidbody.isKinematic && !dumper.GetComponent<Rotation>().enabled && bays.parking.activeSelf);
        Assert.Equal(new Vector3(3, 1, 20), dumper.transform.position);
        Host.Run(3);
        Assert.True(Driving(site.dumper1) && !bays.rod1.activeSelf && bays.rod2.activeSelf);
        Assert.Same(Follow().changeTarget1, Follow().target);
        GameObject bay0 = Trigger("Parking0", 40);
        foreach (bool handsOver in new[] { true, false })
        {
            site.dumper2.rigidbody.isKinematic = true;
            // dumper2 is made kinematic on each pass so Driving shows a fresh hand-over; bay0
            // hands over on the first visit only.
            Enter(dumper, bay0);
            Host.Run(3.1f);
            Assert.Equal(handsOver, Driving(site.dumper2));
            // Moving to the far trigger ends the contact with bay0, so the next Enter is a new
            // contact rather than a continuing one.
            Enter(dumper, Trigger("away", 100));
        }
        Enter(dumper, Trigger("Parking3", 80));
        Host.Run(3);
        Assert.True(TimeController.isGamePaused && Camera.main.GetComponent<GameDialogs>().success.activeSelf);
    }

    [Fact]
    public void CrashSoundPlaysOncePerContactAndNeverOnGround()
    {
        VehicleController site = Site(3);
        GameObject dumper = site.dumper;
        Host.Wire(dumper.AddComponent<Detection4>(), false);
        Host.Frame();
        site.ChangeCar();
        GameObject ground = Box("ground", new Vector3(0, 1, 40)), cone = Box("cone", new Vector3(0, 1, 60));
        ground.tag = "ground";
        for (int i = 0; i < 2; i++)
        {
            // Entering the ground ends the contact with the cone, so each pass meets the cone
            // anew; two passes give two one-shots and none from the tagged ground.
            Enter(dumper, ground);
            Enter(dumper, cone);
            Host.Frames(3);
        }
        Assert.Equal(2, dumper.audio.oneShots.Count);
    }
}
