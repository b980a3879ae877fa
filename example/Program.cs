// The start: does the engine's part (scenes, input, frames) for a short real run of the game's
// own scripts, with the engine stand-in in stubs/UnityEngine.
using System;
using UnityEngine;

Host.Reset();
// Scenes go in build-index order, so Load(3) below reaches "Level1". The two scenes with a null
// builder load with no objects.
Host.Scenes(("Main", BuildMainMenu), ("TruckSelection", null), ("LevelSelection", null), ("Level1", BuildTruckLevel));
Host.Load(0);
// These frames give the menu's scripts their Start call and a few Updates before the click.
Host.Frames(3);
// The button's world position is turned into a screen point through Camera.main. The click then
// takes two frames: button down, then button up.
Host.Click(GameObject.Find("play"));
Console.WriteLine($"Main menu: clicked play, scene {Application.loadedLevel} \"{Application.loadedLevelName}\" loaded");

// Loading destroys every non-persistent root object of the menu before BuildTruckLevel runs.
Host.Load(3);
Host.Frame();
GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Play();
Console.WriteLine($"Truck level (scene {Application.loadedLevel} \"{Application.loadedLevelName}\"): mission started, driving");
Rigidbody truck = GameObject.FindWithTag("truck").rigidbody;
Host.SetAxis("Vertical", 1);
// With throttle 1, speed 10 and steer 0, the truck moves 10 × 0.02 = 0.2 units forward each frame.
// Reaching z 30 therefore takes about 150 frames, well under the cap of 1000 frames (20 s).
for (int i = 0; i < 1000 && !truck.isKinematic; i++) Host.Frame();
Host.SetAxis("Vertical", 0);
Console.WriteLine($"Parked on Parking1 at {truck.transform.position} after {Time.time:F2} s");
// Run(2.5) runs ceil(2.5 / 0.02 − 1e-4) = 125 frames, which gives time for delayed dialogs and
// invokes to fire.
Host.Run(2.5f);
var dialogs = GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>();
Console.WriteLine($"Success dialog shown: {dialogs.success.activeSelf}; LevelOpen {PlayerPrefs.GetInt("LevelOpen")}, Cash {PlayerPrefs.GetInt("Cash")}");

static GameObject Box(string name, Vector3 position, Vector3 size)
{
    var g = new GameObject(name);
    g.transform.position = position;
    g.AddComponent<BoxCollider>().size = size;
    return g;
}

static void BuildMainMenu()
{
    var camera = new GameObject("Main Camera") { tag = "MainCamera" };
    camera.transform.position = new Vector3(0, 0, -10);
    camera.AddComponent<Camera>();
    var menu = camera.AddComponent<mainmenu>();
    string[] names = { "play", "moreapps", "feedback", "exit", "yes", "no" };
    // The six boxes sit 1.2 apart, from x −3 to x 3. They fit inside the orthographic view, whose
    // half-width is 5 × 800 / 480 ≈ 8.3.
    for (int i = 0; i < names.Length; i++) Box(names[i], new Vector3(-3 + i * 1.2f, 0, 0), Vector3.one).AddComponent<SpriteRenderer>();
    menu.play = GameObject.Find("play");
    menu.moreapps = GameObject.Find("moreapps");
    menu.fb = GameObject.Find("feedback");
    menu.exit = GameObject.Find("exit");
    menu.yes = GameObject.Find("yes");
    menu.no = GameObject.Find("no");
    // Wire leaves the fields assigned above as they are and fills only the null ones, with
    // inactive objects.
    Host.Wire(menu, false);
}

static void BuildTruckLevel()
{
    var camera = new GameObject("Main Camera") { tag = "MainCamera" };
    camera.AddComponent<Camera>();
    camera.AddComponent<AudioSource>();
    // GameDialogs is wired inactive, so its dialog objects, such as success, start hidden.
    Host.Wire(camera.AddComponent<GameDialogs>(), false);
    Host.Wire(camera.AddComponent<TimeController>());
    new GameObject("Text").transform.SetParent(new GameObject("Canvas").transform);

    GameObject truck = Box("Truck", new Vector3(0, 1, 0), new Vector3(2, 1, 4));
    truck.tag = "truck";
    truck.AddComponent<Rigidbody>();
    truck.AddComponent<CarController>();
    truck.AddComponent<Rotation>();
    // Wire returns the component, so the parkingRef it filled is moved onto Parking1 at z 30.
    Host.Wire(truck.AddComponent<Detection>()).parkingRef.transform.position = new Vector3(0, 0, 30);
    Box("Parking1", new Vector3(0, 0, 30), new Vector3(4, 0.2f, 6));
    camera.AddComponent<SmoothFollow>().target = truck.transform;
}
