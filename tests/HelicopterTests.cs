/*
 * Drives the helicopter and fire-truck rescue components through simulated frames. It checks which
 * objects, camera targets, sounds and time scale the game state ends up with. Rescue loads a level
 * and attaches a Detection3 to a vehicle. It links that to a stop_aniamtion ending built by
 * Ending, so the crash, ladder and landing tests can follow one rescue from trigger to success
 * dialog. Landing wires an ending onto a helicopter box and checks the state right after it
 * reaches the end_level trigger. Tests where the chosen vehicle matters set PlayerPrefs truckNo
 * before building.
 */
using UnityEngine;
using Xunit;

public class HelicopterTests : GameTest
{
    static stop_aniamtion Ending(GameObject holder)
    {
        var ending = holder.AddComponent<stop_aniamtion>();
        // The idle clip is registered on the holder's Animation under the same name, so the
        // Landing check on IsPlaying("idle") has a clip to play.
        ending.idle = new AnimationClip { name = "idle" };
        holder.AddComponent<Animation>().AddClip(ending.idle, "idle");
        Host.Wire(ending, false);
        // The rotor fields are read only after Host.Wire, so the three front rotors get
        // Hellicopter_Rotation and the three back rotors get helliCopter_Rotation2. The landing
        // tests later check the enabled flags of these components.
        foreach (GameObject rotor in new[] { ending.front_helli1, ending.front_helli2, ending.front_helli3 }) rotor.AddComponent<Hellicopter_Rotation>();
        foreach (GameObject rotor in new[] { ending.back_helli1, ending.back_helli2, ending.back_helli3 }) rotor.AddComponent<helliCopter_Rotation2>();
        return ending;
    }

    static Detection3 Rescue(int scene)
    {
        Level(scene);
        Follow();
        // The level and camera are set up before the vehicle, and the Detection3 is linked to a
        // fresh ending through civilain before it is wired.
        var rescue = Vehicle("Rescuer").AddComponent<Detection3>();
        rescue.civilain = Ending(new GameObject("ending"));
        Host.Wire(rescue, false);
        // The front rotor is kept reachable through rotation_Front so the crash test can check
        // that it stops.
        rescue.rotation_Front.AddComponent<Hellicopter_Rotation>();
        rescue.rotation_Back.AddComponent<helliCopter_Rotation2>();
        // The civilian's Animation and TweenPosition go through Idle, and the rescue test later
        // expects both to end up enabled.
        Idle<Animation>(rescue.civilian);
        Idle<TweenPosition>(rescue.civilian);
        return rescue;
    }

    [Fact]
    public void HelicopterChoiceCameraAltitudeAndCockpitView()
    {
        // Vehicle 1 is chosen, so helicopter 1 must be the one shown and helicopter 0 hidden.
        PlayerPrefs.SetInt("truckNo", 1);
        SmoothFollow follow = Follow();
        var select = Host.Wire(new GameObject("select").AddComponent<truck_select>(), false);
        (select.helli_copter[1].transform.position, select.ground_pos.transform.position) = (new Vector3(0, 42.5f, 0), new Vector3(0, 2.5f, 0));
        Host.Frame();
        Assert.True(select.helli_copter[1].activeSelf && !select.helli_copter[0].activeSelf);
        // The readout matches the gap set above: 42.5 − 2.5 = 40.
        Assert.Equal((follow.changeTarget0, "Altitude   40"), (follow.target, select.altitide.text));
        // Each call flips both cockpit views: the first press shows them and the second hides them
        // again.
        select.OnButtonPressed();
        Assert.True(select.internal_view2.activeSelf && select.inner_view.activeSelf);
        select.OnButtonPressed();
        Assert.True(!select.internal_view2.activeSelf && !select.inner_view.activeSelf);
    }

    [Fact]
    public void JoysticksMoveTheChosenVehicleAndTimeScaleIsRestored()
    {
        // truckNo 2 selects the third entry of selected_player, and the timeScale of 0.5 set
        // before the first frame must be back at 1 after the run.
        PlayerPrefs.SetInt("truckNo", 2);
        var run = new GameObject("run").AddComponent<helli_run>();
        (run.playerJoyStick, run.playerJoyStick2) = (new GameObject("stick").AddComponent<EasyJoystick>(), new GameObject("stick2").AddComponent<EasyJoystick>());
        Host.Wire(run);
        Time.timeScale = 0.5f;
        Host.Frame();
        Assert.True(run.selected_player[2].activeSelf && !run.selected_player[0].activeSelf && !run.selected_player[1].activeSelf);
        // Stick one pushes along x and stick two along y, so after four seconds the chosen vehicle
        // must be more than 10 units along both axes.
        run.playerJoyStick.stick = new Vector2(1, 0);
        run.playerJoyStick2.stick = new Vector2(0, 1);
        Host.Run(4);
        Assert.Equal(1, Time.timeScale);
        Assert.True(run.selected_player[2].transform.position.x > 10 && run.selected_player[2].transform.position.y > 10);
    }

    [Fact]
    public void FireTruckRescueHornTweenLadderAndClimb()
    {
        PlayerPrefs.SetInt("truckNo", 1);
        Detection3 rescue = Rescue(5);
        SmoothFollow follow = Follow();
        // heli_copter_test sits at x = 5, and the snap check after the parking trigger expects the
        // rescuer to take that x.
        rescue.heli_copter_test.transform.position = new Vector3(5, 1, 20);
        Vector3 start = rescue.civilian.transform.position;
        // Moving the rescuer onto the Parkingref trigger must make it kinematic and show MESSAGE3
        // on that same frame.
        rescue.transform.position = Trigger("Parkingref", 20).transform.position;
        Host.Frame();
        Assert.True(rescue.rigidbody.isKinematic && rescue.MESSAGE3.activeSelf && rescue.transform.position.x == 5);
        // Four seconds later the message gives way to the horn button, with the ladder still
        // hidden.
        Host.Run(4);
        Assert.True(!rescue.MESSAGE3.activeSelf && rescue.horn.activeSelf && !rescue.laddder.activeSelf);
        // The tween is set to send end_tween to the rescuer when it finishes. After the 1.1 second
        // run the horn must be gone, the ladder and user button shown and the camera's audio back
        // on.
        var tween = rescue.civilian.GetComponent<TweenPosition>();
        (tween.receiver, tween.finishMessage) = (rescue.gameObject, "end_tween");
        // horn_sound starts disabled so that the assert after OnPress shows the press itself turns
        // it on.
        rescue.horn_sound.enabled = false;
        // The horn press starts the civilian's tween, mutes the camera's AudioSource and moves the
        // camera to truckFrontTarget.
        rescue.OnPress();
        Assert.True(tween.enabled && rescue.horn_sound.enabled && !Camera.main.GetComponent<AudioSource>().enabled);
        Assert.Same(follow.truckFrontTarget, follow.target);
        Host.Run(1.1f);
        Assert.True(!rescue.horn.activeSelf && !rescue.horn_sound.enabled && rescue.laddder.activeSelf && rescue.user_btn.activeSelf && Camera.main.GetComponent<AudioSource>().enabled);
        Assert.Same(follow.lastTarget, follow.target);
        // Animation2 grows the ladder: five seconds later its x scale must be between 29 and 30,
        // with the camera back on the truck front. After 2.1 more seconds the civilian animates
        // and has risen above its start.
        rescue.Animation2();
        Host.Run(5);
        Assert.InRange(rescue.laddder.transform.localScale.x, 29, 30);
        Assert.Same(follow.truckFrontTarget, follow.target);
        Host.Run(2.1f);
        Assert.True(rescue.civilian.GetComponent<Animation>().enabled && rescue.civilian.transform.position.y > start.y);
    }

    [Fact]
    public void HelicopterLadderCrashAndLanding()
    {
        // Scene 3 gives the helicopter form of the rescue, where the same Parkingref trigger
        // brings out the ladder and user button within 4.1 seconds.
        Detection3 heli = Rescue(3);
        GameDialogs dialogs = Camera.main.GetComponent<GameDialogs>();
        heli.transform.position = Trigger("Parkingref", 20).transform.position;
        Host.Run(4.1f);
        Assert.True(heli.laddder.activeSelf && heli.user_btn.activeSelf);
        Assert.Same(Follow().lastTarget, Follow().target);
        // A ground-tagged box is the crash surface.
        GameObject ground = Box("ground", new Vector3(0, -10, 0), new Vector3(50, 1, 50));
        ground.tag = "ground";
        heli.transform.position = ground.transform.position;
        // While the rigidbody stays kinematic, three seconds on the ground must give neither a
        // failed dialog nor a sound.
        Host.Run(3f);
        Assert.False(dialogs.failed.activeSelf || heli.audio.oneShots.Count > 0);
        // Once the body is non-kinematic, the crash sound plays within 2.6 seconds. The failed
        // dialog appears only between 2.6 and 2.8 seconds, with the helicopter frozen and the
        // front rotor stopped.
        heli.rigidbody.isKinematic = false;
        Host.Run(2.6f);
        Assert.False(dialogs.failed.activeSelf);
        Assert.Single(heli.audio.oneShots);
        Host.Run(0.2f);
        Assert.True(dialogs.failed.activeSelf && heli.rigidbody.isKinematic && !heli.rotation_Front.GetComponent<Hellicopter_Rotation>().enabled);
        // reference2 is the landing point. Reaching Parkingref2 hides the pad and destination2,
        // shows the ending's earnings, snaps x to 7 and stops the ending's rotors. Success follows
        // within 4.2 seconds.
        heli.reference2.transform.position = new Vector3(7, 0, 40);
        GameObject pad = Trigger("Parkingref2", 40);
        heli.transform.position = pad.transform.position;
        Host.Frame();
        Assert.True(!pad.activeSelf && !heli.destination2.activeSelf && heli.civilain.earning.activeSelf && heli.transform.position.x == 7);
        Assert.False(heli.civilain.front_helli1.GetComponent<Hellicopter_Rotation>().enabled || heli.civilain.back_helli1.GetComponent<helliCopter_Rotation2>().enabled);
        Host.Run(4.2f);
        Assert.True(dialogs.success.activeSelf);
    }

    /// <summary>
    /// Builds a Player-tagged object with a SkinnedMeshRenderer and a helicopter box with a
    /// Rigidbody and an ending, sets the Detection3 flag d, then moves the box onto end_level. On
    /// that frame the idle clip must play, d must be cleared, the player's renderer must be hidden
    /// and the camera must switch to target5Target. Scene-specific results are left to the caller.
    /// </summary>
    static stop_aniamtion Landing(int scene)
    {
        Level(scene);
        Follow();
        new GameObject("player") { tag = "Player" }.AddComponent<SkinnedMeshRenderer>();
        GameObject holder = Box("helicopter", new Vector3(0, 1, 0));
        holder.AddComponent<Rigidbody>();
        stop_aniamtion ending = Ending(holder);
        ending.heli_copter = new GameObject("rescue").AddComponent<Detection3>();
        ending.heli_copter.d = true;
        holder.transform.position = Trigger("end_level", 10).transform.position;
        Host.Frame();
        Assert.True(holder.animation.IsPlaying("idle") && !ending.heli_copter.d && !GameObject.FindWithTag("Player").GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.Same(Follow().target5Target, Follow().target);
        return ending;
    }

    [Fact]
    public void LandingEndShowsEarningsThenSuccessOrTheChosenPlayer()
    {
        // In scene 3 the ending shows earnings with rotors still turning, and by 3.4 seconds the
        // rotors have stopped and the success dialog is up.
        stop_aniamtion ending = Landing(3);
        Assert.True(ending.earning.activeSelf && ending.front_helli1.GetComponent<Hellicopter_Rotation>().enabled);
        Host.Run(3.4f);
        Assert.True(!ending.front_helli1.GetComponent<Hellicopter_Rotation>().enabled && Camera.main.GetComponent<GameDialogs>().success.activeSelf);
        // In scene 6 the ending shows players[0] instead of earnings and reveals user_bt2 only
        // after about two seconds, moving the camera to lastTarget.
        ending = Landing(6);
        Assert.True(ending.players[0].activeSelf && !ending.earning.activeSelf && !ending.user_bt2.activeSelf);
        Host.Run(2.05f);
        Assert.True(ending.user_bt2.activeSelf);
        Assert.Same(Follow().lastTarget, Follow().target);
    }

    [Fact]
    public void ClimbBackShrinksLadderThenHandsBackTheTruck()
    {
        Host.Load(6);
        SmoothFollow follow = Follow();
        var climb = Host.Wire(new GameObject("climb").AddComponent<climb_animation>(), false);
        // The TargetPod on arrow[0] starts idle, and the final check expects the climb to point it
        // at its arrowmain.
        Host.Wire(Idle<TargetPod>(climb.arrow[0]));
        climb.ladder1.SetActive(true);
        // The ladder starts at x scale 3, and half a second after OnButton it must have shrunk
        // while still being shown.
        climb.ladder1.transform.localScale = new Vector3(3, 1, 1);
        climb.OnButton();
        Host.Run(0.5f);
        Assert.True(climb.ladder1.activeSelf && climb.ladder1.transform.localScale.x < 3);
        // By 2.5 seconds the ladder is hidden, the joystick, destination and arrow are back, and
        // the camera is on changeTarget. The ladder must be hidden before its x scale reaches
        // 1.64625.
        Host.Run(2);
        Assert.True(!climb.ladder1.activeSelf && climb.joyStick.activeSelf && climb.destination2.activeSelf && climb.arrow[0].activeSelf);
        Assert.True(climb.ladder1.transform.localScale.x > 1.64625f);
        Assert.Same(follow.changeTarget, follow.target);
        Assert.Same(climb.arrow[0].GetComponent<TargetPod>().arrowmain, climb.arrow[0].GetComponent<TargetPod>().arrowTarget);
    }

    [Fact]
    public void CiviliansGoneTurnsCameraAndHidesPlayer()
    {
        MainCamera();
        SmoothFollow follow = Follow();
        GameObject player = new GameObject("player") { tag = "Player" };
        var watcher = Host.Wire(new GameObject("stop").AddComponent<stop>());
        // The stop watcher gets a running second before the civilians disappear. After they go,
        // the player must still be shown at 1.9 seconds and hidden by 2.1, with the camera on
        // target5Target.
        Host.Run(1);
        watcher.civilians.SetActive(false);
        Host.Run(1.9f);
        Assert.True(player.activeSelf);
        Host.Run(0.2f);
        Assert.True(!player.activeSelf);
        Assert.Same(follow.target5Target, follow.target);
        // One more second must pass without any log line starting with Error.
        Host.Run(1);
        Assert.DoesNotContain(Host.Logs, line => line.StartsWith("Error"));
    }

    [Fact]
    public void RotorsTurnByTheirAmountEachFrame()
    {
        var top = new GameObject("top").AddComponent<Hellicopter_Rotation>();
        var tail = new GameObject("tail").AddComponent<helliCopter_Rotation2>();
        // Three frames at 30 each make a 90-degree turn. The top rotor's forward ends on +x and
        // the tail rotor's on −y, so the two spin about different axes.
        top.rotate = tail.rotate = 30;
        Host.Frames(3);
        Assert.True(Vector3.Distance(new Vector3(1, 0, 0), top.transform.TransformDirection(Vector3.forward)) < 0.001f);
        Assert.True(Vector3.Distance(new Vector3(0, -1, 0), tail.transform.TransformDirection(Vector3.forward)) < 0.001f);
    }
}
