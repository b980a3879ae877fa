/*
 * Drives the truck detection components through trigger entries and timed runs. It checks the
 * truck's position, rigidbody, controls, dialogs, lives and damage effects. Trailer, Traffic, Nest
 * and Effects build or read shared pieces: a trailer at z = −50, a Detection2 with three lives,
 * and a root/model/effects hierarchy whose effect children's active flags are read back as an
 * array. Most tests keep one truck across several triggers, so later steps check the state that
 * earlier ones left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TruckTests : GameTest
{
    static GameObject Trailer()
    {
        GameObject trailer = Vehicle("Trailer", "truck_back");
        trailer.transform.position = new Vector3(0, 1, -50);
        return trailer;
    }

    [Fact]
    public void ParkingRaycastSnapsPausesAndShowsSuccessTwoSecondsLater()
    {
        GameDialogs d = Level(3);
        GameObject truck = Vehicle("Truck");
        var det = Host.Wire(truck.AddComponent<Detection>(), false);
        det.parkingRef.transform.position = new Vector3(1, 0, 20);
        Box("Parking1", new Vector3(0, 0, 20), new Vector3(4, 0.2f, 6));
        // Driving forward for two seconds reaches the Parking1 box at z = 20. The truck must then
        // sit at parkingRef's x and z with y = 1, frozen, with its Rotation off and the parking
        // marker shown.
        Host.SetAxis("Vertical", 1);
        Host.Run(2);
        Assert.Equal(new Vector3(1, 1, 20), truck.transform.position);
        Assert.True(truck.rigidbody.isKinematic && !truck.GetComponent<Rotation>().enabled && det.parking.activeSelf);
        // The success dialog is still off after 1.5 more seconds and on by 1.8.
        Host.Run(1.5f);
        Assert.False(d.success.activeSelf);
        Host.Run(0.3f);
        Assert.True(d.success.activeSelf);
    }

    [Fact]
    public void TrafficSignalsHoldTheTruckThenGoGreen()
    {
        Level(4);
        GameObject truck = Vehicle("Truck");
        var det = truck.AddComponent<Detection>();
        // The signal array is filled before wiring. signal[1] must be on while the truck waits,
        // and signal[0] off once it goes green.
        det.signal = Enumerable.Range(0, 4).Select(i => new GameObject("signal" + i)).ToArray();
        Host.Wire(det, false);
        foreach (GameObject car in new[] { det.traffic1, det.traffic2, det.TRAFFIC6, det.TRAFFIC7 }) Idle<TweenPosition>(car);
        // traffic1's tween reports stopTraffic1 to the truck when it ends, and traffic1 must be
        // gone 1.1 seconds after the trigger.
        var tween = det.traffic1.GetComponent<TweenPosition>();
        (tween.receiver, tween.finishMessage) = (truck, "stopTraffic1");
        // Entering DelayforTraffic starts the crossing car, shows the brake prompt, freezes the
        // truck and marks the game paused.
        Enter(truck, Trigger("DelayforTraffic", 20));
        Assert.True(tween.enabled && det.ApplyBrakes.activeSelf && det.signal[1].activeSelf && truck.rigidbody.isKinematic && TimeController.isGamePaused);
        Host.Run(1.1f);
        Assert.False(det.traffic1.activeSelf);
        // About eight seconds in, the truck is released with the GUI back and the green signal
        // shown, and the green signal is hidden again five seconds later.
        Host.Run(7);
        Assert.True(det.GuiObjects.activeSelf && !det.ApplyBrakes.activeSelf && !det.signal[0].activeSelf && det.green_signal.activeSelf && !truck.rigidbody.isKinematic);
        Host.Run(5);
        Assert.False(det.green_signal.activeSelf);
        // The third delay trigger deactivates itself and runs the TRAFFIC6 crossing with its own
        // signal set. Green comes after 8 seconds, and both cars are gone 5 seconds after that.
        GameObject third = Trigger("DelayforTraffic3", 40);
        Enter(truck, third);
        Assert.True(!third.activeSelf && det.TRAFFIC6.GetComponent<TweenPosition>().enabled && det.new_signals[2].activeSelf);
        Host.Run(8);
        Assert.True(det.new_green2[0].activeSelf && !det.new_signals[2].activeSelf);
        Host.Run(5);
        Assert.True(!det.new_green2[0].activeSelf && !det.TRAFFIC6.activeSelf && !det.TRAFFIC7.activeSelf);
    }

    [Fact]
    public void FuelStationHoldsThenParksTruckAndTrailerAtThePump()
    {
        Level(4);
        GameObject truck = Vehicle("Truck"), trailer = Trailer();
        // The truck gets six child parts so that the fuel stop can hide child 5.
        for (int i = 0; i < 6; i++) new GameObject("part" + i).transform.SetParent(truck.transform);
        var det = truck.AddComponent<Detection>();
        det.back = trailer;
        Host.Wire(det, false);
        var arrow = Host.Wire(det.arrow_truck.AddComponent<TargetPod>());
        // The petrol signal holds the truck for up to six seconds, then releases it and points the
        // arrow at the station.
        Enter(truck, Trigger("petrol_signal", 20));
        Assert.True(det.alert.activeSelf && det.station_parking.activeSelf && truck.rigidbody.isKinematic && !truck.GetComponent<Rotation>().enabled);
        Host.Run(6);
        Assert.True(!det.alert.activeSelf && det.health1.activeSelf && det.GuiObjects.activeSelf && !truck.rigidbody.isKinematic && !TimeController.isGamePaused);
        Assert.Same(arrow.station, arrow.arrowTarget);
        // Stationparking snaps truck and trailer to front_park1 and back_park1, 8 units apart
        // along z, and freezes the trailer.
        det.front_park1.transform.position = new Vector3(5, 1, 40);
        det.back_park1.transform.position = new Vector3(5, 1, 32);
        Enter(truck, Trigger("Stationparking", 40));
        Assert.Equal((new Vector3(5, 1, 40), new Vector3(5, 1, 32)), (truck.transform.position, trailer.transform.position));
        Assert.True(det.fuel_btn.activeSelf && !det.station_parking.activeSelf && !truck.transform.GetChild(5).gameObject.activeSelf && trailer.rigidbody.isKinematic);
        // detection_Petrol is added after the first stop. Its truckparking trigger hides the
        // controls and shows an alert that is gone within six seconds.
        var petrol = Host.Wire(truck.AddComponent<detection_Petrol>());
        Enter(truck, Trigger("truckparking", 60));
        Assert.True(!petrol.controls.activeSelf && petrol.alert.activeSelf);
        Host.Run(6);
        Assert.False(petrol.alert.activeSelf);
    }

    [Fact]
    public void ParkingTriggersFreezeTruckAndShowEachScenesButtonsOnce()
    {
        Level(5);
        GameObject truck = Vehicle("Truck"), trailer = Trailer();
        // Three detection components share the same truck and trailer, each answering its own
        // parking trigger.
        var first = Host.Wire(truck.AddComponent<truck_detection>(), false);
        var second = Host.Wire(truck.AddComponent<truck_detection2>(), false);
        var third = Host.Wire(truck.AddComponent<truck_dec3>(), false);
        first.back_truck = second.back_truck = third.back_truck = trailer;
        first.front_truck_parked.transform.position = new Vector3(3, 1, 70);
        // controls[0] is switched on first so that the test can see truckparking hide it.
        first.controls[0].SetActive(true);
        // truckparking2 shows sale2 and freezes the trailer; three seconds later sale2 gives way
        // to the fuel button.
        Enter(truck, Trigger("truckparking2", 20));
        Assert.True(second.sale2.activeSelf && trailer.rigidbody.isKinematic && !trailer.GetComponent<CarController>().enabled);
        Host.Run(3);
        Assert.True(!second.sale2.activeSelf && first.fuel_btn.activeSelf && !second.health2.activeSelf);
        Enter(truck, Trigger("truckparking3", 40));
        Host.Run(5);
        Assert.True(!third.sale.activeSelf && third.fuel_btn2.activeSelf);
        // truckparking snaps the truck to front_truck_parked at (3, 1, 70) with its CarController
        // off, and the alert clears within 5.1 seconds.
        GameObject parking = Trigger("truckparking", 60);
        Enter(truck, parking);
        Assert.True(first.alert3.activeSelf && !first.controls[0].activeSelf && !truck.GetComponent<CarController>().enabled);
        Assert.Equal(new Vector3(3, 1, 70), truck.transform.position);
        Host.Run(5.1f);
        Assert.True(!first.alert3.activeSelf && first.health.activeSelf);
        // Entering the reactivated trigger again must not bring the alert back.
        parking.SetActive(true);
        Enter(truck, parking);
        Assert.False(first.alert3.activeSelf);
    }

    [Fact]
    public void FuelSkipHidesFuelDialogAndShowsSuccess()
    {
        GameDialogs d = Level(4);
        // fuel_filled gets one child so that the test can check skip hides the child too.
        d.fuel_filled.SetActive(true);
        new GameObject("fuel bar").transform.SetParent(d.fuel_filled.transform);
        d.skip();
        Assert.True(!d.fuel_filled.activeSelf && !d.fuel_filled.transform.GetChild(0).gameObject.activeSelf && d.success.activeSelf);
    }

    static Detection2 Traffic(GameObject truck)
    {
        var traffic = truck.AddComponent<Detection2>();
        // Three lives are set before wiring. Each crash below takes one, clearing jalnotraLife
        // from index 2 down to 0.
        traffic.lifeCount = 3;
        return Host.Wire(traffic);
    }

    [Fact]
    public void StartPointsRunEachAiCarOnce()
    {
        Level(6);
        GameObject truck = Vehicle("Truck");
        Detection2 traffic = Traffic(truck);
        Behaviour[] movers = { Idle<hoMove>(traffic.cars1), Idle<hoMove>(traffic.car2), Idle<hoMove>(traffic.car3), Idle<TweenPosition>(traffic.car4),
            Idle<TweenPosition>(traffic.car9), Idle<hoMove>(traffic.car6), Idle<TweenPosition>(traffic.car13) };
        // start1 to start7 are placed 10 units apart. Entering the i-th one must enable movers[i]
        // and remove the trigger, so the order of movers matters.
        for (int i = 0; i < 7; i++)
        {
            Enter(truck, Trigger("start" + (i + 1), 10 * (i + 1)));
            Assert.True(movers[i].enabled && !GameObject.Find("start" + (i + 1)));
        }
    }

    [Fact]
    public void CrashesCostLivesCarHitsPauseTheCarAndTheLastLifeFails()
    {
        GameDialogs d = Level(6);
        GameObject truck = Vehicle("Truck");
        Detection2 traffic = Traffic(truck);
        GameObject ground = Box("ground", new Vector3(0, -20, 0), new Vector3(50, 1, 50));
        ground.tag = "ground";
        // A fall onto ground costs one life and plays one sound.
        Enter(truck, ground);
        Assert.True(!traffic.jalnotraLife[2].activeSelf && traffic.lifeCount == 2 && truck.audio.oneShots.Count == 1);
        // The car gets a one-point hoMove path and a 100-second tween whose from and to are both
        // its own spot, so the tween alone never moves it.
        GameObject car = Box("car1", new Vector3(0, 1, 200));
        car.tag = "car";
        car.AddComponent<hoMove>().path = new GameObject("path").transform;
        new GameObject("point").transform.SetParent(car.GetComponent<hoMove>().path);
        var carTween = car.AddComponent<TweenPosition>();
        (carTween.from, carTween.to, carTween.duration) = (car.transform.position, car.transform.position, 100);
        // The car running into the truck costs the second life and stops the car's tween, leaving
        // the car where it hit.
        Enter(car, truck);
        Vector3 hitAt = car.transform.position;
        Host.Run(0.5f);
        Assert.True(!traffic.jalnotraLife[1].activeSelf && !carTween.enabled && car.transform.position.Equals(hitAt));
        // After an unrelated trigger is entered, the next ground hit takes the last life: the
        // failed dialog shows, the truck freezes and the time scale drops to 0.
        Enter(truck, Trigger("elsewhere", 500));
        Enter(truck, ground);
        Assert.True(d.failed.activeSelf && truck.rigidbody.isKinematic && !traffic.jalnotraLife[0].activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    static bool[] Effects(GameObject owner)
    {
        // Walks root → model → effects as Nest builds them.
        Transform holder = owner.transform.GetChild(0).GetChild(0);
        return Enumerable.Range(0, holder.childCount).Select(i => holder.GetChild(i).gameObject.activeSelf).ToArray();
    }

    static GameObject Nest(string name, int effects)
    {
        var root = new GameObject(name);
        var holder = new GameObject("effects");
        holder.transform.SetParent(new GameObject("model").transform);
        holder.transform.parent.SetParent(root.transform);
        for (int i = 0; i < effects; i++) new GameObject("fx" + i).transform.SetParent(holder.transform);
        return root;
    }

    [Fact]
    public void DamageEffectsFollowFrontBackSideHitsThenHoldFinalState()
    {
        PlayerPrefs.SetInt("truckNo", 1);
        GameObject bus = Nest("bus1", 5), body = Nest("body", 9);
        GameObject sensor = Box("sensor", Vector3.zero);
        sensor.transform.SetParent(body.transform);
        sensor.AddComponent<Rigidbody>();
        // The bus checks read bus1, the entry at index 1 of playerBuses, matching truckNo 1.
        sensor.AddComponent<CollisionEffects>().playerBuses = new[] { Nest("bus0", 5), bus };
        (string tag, int busOn, int bodyOn)[] hits = { ("PFCol", 1, 0), ("PBCol", 0, 3), ("PSCol", 2, 7), ("other", 3, 8) };
        // Each row is a hit tag with the one bus effect and the one body effect that must be on
        // afterwards. Only body effects 0, 3, 6, 7 and 8 are compared.
        foreach (var (tag, busOn, bodyOn) in hits)
        {
            GameObject hit = Trigger("hit", 0);
            hit.tag = tag;
            // One frame with the trigger on the sensor and one after moving it 30 units away, so
            // each hit enters and then leaves. Destroying it keeps it out of the next row.
            Host.Frame();
            hit.transform.position = new Vector3(0, 0, 30);
            Host.Frame();
            Assert.Equal(Enumerable.Range(0, 5).Select(i => i == busOn), Effects(bus));
            Assert.Equal(new[] { 0, 3, 6, 7, 8 }.Select(i => i == bodyOn), new[] { 0, 3, 6, 7, 8 }.Select(i => Effects(body)[i]));
            Object.Destroy(hit);
        }
    }

    [Fact]
    public void LightToggleSwitchesOnThenOff()
    {
        var toggle = Host.Wire(new GameObject("light switch").AddComponent<lights>(), false);
        // Each press flips the light: the first shows it and the second hides it.
        toggle.OnPress();
        Host.Frame();
        Assert.True(toggle.light.activeSelf);
        toggle.OnPress();
        Host.Frame();
        Assert.False(toggle.light.activeSelf);
    }
}
