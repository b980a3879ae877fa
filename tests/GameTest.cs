using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine and the game's own static state.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        TimeController.isGamePaused = false;
        TimeController.isTimeOver = false;
        Rotation.stopsteer = true;
        mainmenu.isBackToMainMenu = false;
        Forever.instance = null;
    }

    protected static GameObject Box(string name, Vector3 position, Vector3 size = default)
    {
        var g = new GameObject(name);
        g.transform.position = position;
        g.AddComponent<BoxCollider>().size = size.magnitude > 0 ? size : Vector3.one;
        return g;
    }

    /// <summary>A trigger box on the road at z.</summary>
    protected static GameObject Trigger(string name, float z)
    {
        GameObject t = Box(name, new Vector3(0, 1, z), new Vector3(4, 2, 2));
        t.GetComponent<BoxCollider>().isTrigger = true;
        return t;
    }

    /// <summary>Moves the mover onto the target for one frame, so the physics step meets them.</summary>
    protected static void Enter(GameObject mover, GameObject target)
    {
        mover.transform.position = target.transform.position;
        Host.Frame();
    }

    /// <summary>Adds a script that the level switches on later.</summary>
    protected static T Idle<T>(GameObject g) where T : Behaviour
    {
        g.SetActive(true);
        var c = g.AddComponent<T>();
        c.enabled = false;
        return c;
    }

    /// <summary>The main camera's follow script, added (with the camera) on first use.</summary>
    protected static SmoothFollow Follow()
    {
        GameObject camera = GameObject.FindWithTag("MainCamera") ?? MainCamera();
        return camera.GetComponent<SmoothFollow>() ?? Host.Wire(camera.AddComponent<SmoothFollow>());
    }

    /// <summary>The main camera at z -10 facing +z, as the menus and levels have it.</summary>
    protected static GameObject MainCamera()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        return camera;
    }

    /// <summary>A vehicle with a body, physics and the driving scripts the levels give it.</summary>
    protected static GameObject Vehicle(string name, string tag = "truck")
    {
        GameObject v = Box(name, new Vector3(0, 1, 0), new Vector3(2, 1, 4));
        v.tag = tag;
        v.AddComponent<Rigidbody>();
        v.AddComponent<AudioSource>();
        v.AddComponent<CarController>();
        v.AddComponent<Rotation>();
        return v;
    }

    /// <summary>A level at the scene index: the main camera with its dialogs, timer and pause button.</summary>
    protected static GameDialogs Level(int scene)
    {
        Host.Load(scene);
        GameObject camera = MainCamera();
        new GameObject("Text").transform.SetParent(new GameObject("Canvas").transform);
        var timer = camera.AddComponent<TimeController>();
        (timer.cam, timer.buttonPaused) = (camera.camera, Box("pause", Vector3.zero));
        var dialogs = camera.AddComponent<GameDialogs>();
        dialogs.btn_Paused = timer.buttonPaused;
        Host.Wire(dialogs, false);
        Host.Wire(timer);
        Host.Frame();
        return dialogs;
    }
}
