/*
 * Runs the crane scripts through whole sequences. Crane loads a level and gives the crane vehicle
 * a CraneButton with pick and drop click boxes, Lift and Drop clips and a guide arrow. Each test
 * then clicks, lets seconds pass with Host.Run, and checks which objects are on, which bodies are
 * kinematic, and what the camera and arrow point at.
 */
using UnityEngine;
using Xunit;

public class CraneTests : GameTest
{


    /// <summary>
    /// Crane and CraneArrow are never set here, so the helper relies on Host.Wire having filled
    /// them before it adds components to them.
    /// </summary>
    static CraneButton Crane(int scene)
    {
        Level(scene);
        Host.Wire(GameObject.FindWithTag("MainCamera").AddComponent<SmoothFollow>());
        var button = Vehicle("Crane", "crane").AddComponent<CraneButton>();
        (button.cam, button.craneanimator, button.craneunanimator) = (Camera.main, Box("pick", new Vector3(-3, -3, 0)), Box("drop", new Vector3(3, -3, 0)));
        Host.Wire(button, false);
        var animation = button.Crane.AddComponent<Animation>();
        animation.clip = new AnimationClip { name = "Lift" };
        animation.AddClip(new AnimationClip(), "Drop");
        Host.Wire(button.CraneArrow.AddComponent<TargetPod>());
        return button;
    }

    /// <summary>
    /// A click hides its own box, as the pick assert shows, so the drop box is switched back on
    /// before every click; the three seconds then let the drop sequence finish.
    /// </summary>
    static void Drop(CraneButton button)
    {
        button.craneunanimator.SetActive(true);
        Host.Click(button.craneunanimator);
        Host.Run(3);
    }

    [Fact]
    public void PickAndDropSwapWallsGiveDrivingBackAndThirdDropEndsScene3()
    {
        CraneButton button = Crane(3);
        var arrow = button.CraneArrow.GetComponent<TargetPod>();
        Host.Click(button.craneanimator);
        Assert.True(button.Crane.animation.IsPlaying("Lift") && !button.craneanimator.activeSelf);
        Host.Run(3);
        Assert.True(!button.Wallhide[0].activeSelf && button.HookWall.activeSelf && !button.Gameplay.activeSelf);
        Host.Run(2);
        Assert.True(button.Gameplay.activeSelf && button.craneparking.activeSelf && button.GetComponent<CarController>().enabled);
        // Tuple equality compares item by item, so one assert checks both the camera target and
        // the arrow target.
        Assert.Equal((Follow().setTar2, arrow.arrowmain), (Follow().target, arrow.arrowTarget));
        Drop(button);
        Assert.True(button.Crane.animation.IsPlaying("Drop") && !button.HookWall.activeSelf && button.WallShow[0].activeSelf);
        Assert.Same(arrow.crne_parkingFirst, arrow.arrowTarget);
        Drop(button);
        // controls[0] is switched on before the third drop, so the next checks can see it still on
        // right after the drop and off six seconds later, when the success dialog shows.
        button.controls[0].SetActive(true);
        Drop(button);
        Assert.True(button.rigidbody.isKinematic && !button.Gameplay.activeSelf && button.controls[0].activeSelf);
        Host.Run(6);
        Assert.True(!button.controls[0].activeSelf && GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().success.activeSelf);
    }

    [Fact]
    public void ThirdDropOnScene2HandsDrivingToTheTruck()
    {
        CraneButton button = Crane(2);
        GameObject truck = Vehicle("Truck"), trailer = Vehicle("Trailer", "truck_back");
        // Both start kinematic so the final assert can see the third drop make them dynamic.
        truck.rigidbody.isKinematic = trailer.rigidbody.isKinematic = true;
        for (int i = 0; i < 3; i++) Drop(button);
        Assert.True(button.rigidbody.isKinematic && !button.GetComponent<Rotation>().enabled && !button.CraneArrow.activeSelf);
        Host.Run(5);
        Assert.Same(Follow().changeTarget, Follow().target);
        Assert.True(button.controls[2].activeSelf && !truck.rigidbody.isKinematic && !trailer.rigidbody.isKinematic && trailer.GetComponent<CarController>().enabled);
        Assert.Same(button.CraneArrow.GetComponent<TargetPod>().truckparking, button.CraneArrow.GetComponent<TargetPod>().arrowTarget);
    }

    [Fact]
    public void CraneParkingSnapsFreezesAndAlternatesWithBackParking()
    {
        Level(3);
        Host.Wire(GameObject.FindWithTag("MainCamera").AddComponent<SmoothFollow>());
        GameObject crane = Vehicle("Crane", "crane");
        var parking = Host.Wire(crane.AddComponent<CraneParking>(), false);
        // The expected snap (4, 1, 20) takes x and z from parkingRef but keeps the crane's height
        // of 1, not parkingRef's 0; the back parking gives (-4, 1, -20) the same way.
        parking.parkingRef.transform.position = new Vector3(4, 0, 20);
        parking.mainref.transform.position = new Vector3(-4, 0, -20);
        GameObject spot = Trigger("Parking", 20), back = Trigger("Back_Parking", -20);
        crane.transform.position = spot.transform.position;
        Host.Frame();
        Assert.Equal(new Vector3(4, 1, 20), crane.transform.position);
        Assert.True(!spot.activeSelf && crane.rigidbody.isKinematic && !crane.GetComponent<Rotation>().enabled && parking.Craneplayer.activeSelf);
        Assert.Same(Follow().setTar, Follow().target);
        parking.Craneplayer.SetActive(false);
        // A deactivated box drops out of the physics step without an Exit, so switching the spot
        // back on makes the next frame send Enter again even though the crane never moved;
        // Craneplayer must still stay off on this second visit.
        spot.SetActive(true);
        crane.transform.position = spot.transform.position;
        Host.Frame();
        Assert.False(parking.Craneplayer.activeSelf);
        crane.transform.position = back.transform.position;
        Host.Frame();
        Assert.Equal(new Vector3(-4, 1, -20), crane.transform.position);
        Assert.True(parking.Mainpositionplayer.activeSelf && !back.activeSelf);
    }

    [Fact]
    public void StageChangesMoveCraneParkingsAndContainers()
    {
        var stage = Host.Wire(new GameObject("Stage").AddComponent<position_changes>());
        (stage.crane_obj.position, stage.crane_Firstpar_obj.transform.position, stage.crane_2ndpark_obj.transform.position) = (new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(3, 0, 0));
        // change copies the crane and both parking positions from their marker objects, checked
        // here by x only: 1, 2 and 3.
        stage.change();
        Assert.Equal((1f, 2f, 3f), (stage.crane.transform.position.x, stage.crane_FirstParking.transform.position.x, stage.CraneBackParkingg.transform.position.x));
        stage.crane_obj2.transform.position = new Vector3(5, 0, 0);
        stage.change1();
        Assert.Equal(1, stage.crane.transform.position.x);
        Host.Load(5);
        stage = Host.Wire(new GameObject("Stage").AddComponent<position_changes>());
        (stage.crane_obj2.transform.position, stage.truck_parking2_obj.transform.position, stage.crane_firstParking2.transform.position) = (new Vector3(5, 0, 0), new Vector3(6, 0, 0), new Vector3(7, 0, 0));
        stage.truck_parking2.SetActive(false);
        stage.change1();
        Assert.True(stage.truck_parking2.activeSelf);
        Assert.Equal((5f, 6f, 7f), (stage.crane.transform.position.x, stage.truck_parking2.transform.position.x, stage.crane_FirstParking.transform.position.x));
        (stage.truck_obj2.position, stage.floor_obj2.transform.position) = (new Vector3(8, 0, 0), new Vector3(9, 0, 0));
        stage.change2();
        // change2 crosses the pair: floor_container takes truck_obj2's x of 8 and is shown, while
        // truck_container2 takes floor_obj2's x of 9 and is hidden.
        Assert.True(stage.floor_container.activeSelf && !stage.truck_container2.activeSelf);
        Assert.Equal((8f, 9f), (stage.floor_container.transform.position.x, stage.truck_container2.transform.position.x));
    }

    [Fact]
    public void GuideArrowTurnsToEachTarget()
    {
        var arrow = Host.Wire(new GameObject("Arrow").AddComponent<TargetPod>());
        var turns = new (System.Action, GameObject)[] { (arrow.BackTomain, arrow.arrowmain), (arrow.backToFirst_Parking, arrow.first_Parking),
            (arrow.back_station, arrow.station), (arrow.back_toTruckparking, arrow.truckparking),
            (arrow.backTOcrane_firstParking, arrow.crne_parkingFirst), (arrow.backto_truckfirst_parking, arrow.truck_parking_first) };
        float angle = 0;
        foreach (var (turn, target) in turns)
        {
            // Each target sits 5 units out along (sin a, 0, cos a), with a growing by one radian
            // per turn; the second, at a = 1, is near (4.21, 0, 2.70), and the arrow's forward
            // must match the unit direction within 0.001.
            var direction = new Vector3(System.MathF.Sin(angle), 0, System.MathF.Cos(angle));
            target.transform.position = direction * 5;
            angle += 1;
            turn();
            Host.Frame();
            Assert.Same(target, arrow.arrowTarget);
            Assert.True(Vector3.Distance(direction, arrow.transform.TransformDirection(Vector3.forward)) < 0.001f);
        }
    }
}
