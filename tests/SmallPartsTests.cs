/*
 * Checks small stand-alone behaviours placed on bare objects: spinners turning, an object rising
 * each frame, a single music object kept across scene loads, path lines drawn between children,
 * and the Utils screen scaling and back-key check. Facing reads an object's forward direction in
 * world space, and the spin checks compare it against an axis.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SmallPartsTests : GameTest
{
    static Vector3 Facing(Component c) => c.transform.TransformDirection(Vector3.forward);

    [Fact]
    public void SpinnersTurnAtTheirRates()
    {
        var wheel = new GameObject("wheel").AddComponent<rotate>();
        wheel.speed = 18;
        var arm = new GameObject("arm").AddComponent<rotationexcavator>();
        var tyre = new GameObject("tyre").AddComponent<tyrerotate>();
        tyre.speed = 90f / 250;
        // After five seconds each spinner must have made a quarter turn. The wheel and tyre turn
        // about x, so forward points down, and the arm, left at its own default rate, turns about
        // y.
        Host.Run(5);
        Assert.True(Vector3.Distance(new Vector3(0, -1, 0), Facing(wheel)) < 0.001f);
        Assert.True(Vector3.Distance(new Vector3(1, 0, 0), Facing(arm)) < 0.001f);
        Assert.True(Vector3.Distance(new Vector3(0, -1, 0), Facing(tyre)) < 0.001f);
    }

    [Fact]
    public void DelItSelfRisesEachFrame()
    {
        var rising = new GameObject("score").AddComponent<DelItSelf>();
        // Ten frames must bring y to 1, a rise of 0.1 per frame.
        Host.Frames(10);
        Assert.Equal(1, rising.transform.localPosition.y, 4);
    }

    [Fact]
    public void ForeverKeepsTheFirstAcrossSceneLoads()
    {
        var made = new List<GameObject>();
        void Build() { var g = new GameObject("music"); g.AddComponent<Forever>(); made.Add(g); }
        // Both scenes build a music object with Forever. After loading Next the first survives,
        // the second is destroyed, and Forever.instance is the first.
        Host.Scenes(("Main", Build), ("Next", Build));
        Host.Load(0);
        Application.LoadLevel(1);
        Host.Frame();
        Assert.Equal("Next", Application.loadedLevelName);
        Assert.True(made[0] && !made[1]);
        Assert.Same(made[0].GetComponent<Forever>(), Forever.instance);
    }

    [Fact]
    public void PathShowJoinsEachChildPointToTheNext()
    {
        var path = new GameObject("path").AddComponent<PathShow>();
        for (int i = 0; i < 3; i++)
        {
            var point = new GameObject("point" + i);
            point.transform.SetParent(path.transform);
            point.transform.position = new Vector3(i, 0, 0);
        }
        // Three children at x = 0, 1 and 2 must give exactly two lines, each from one child to the
        // next.
        Host.Frame();
        Assert.Equal(new[] { (new Vector3(0, 0, 0), new Vector3(1, 0, 0)), (new Vector3(1, 0, 0), new Vector3(2, 0, 0)) }, Host.Lines);
    }

    class BackKeyWatcher : MonoBehaviour
    {
        public readonly List<bool> seen = new List<bool>();
        /// <summary>
        /// Records isBackKeyPressed once per frame, so the test can see on how many frames a single
        /// press counts.
        /// </summary>
        void Update() => seen.Add(new Utils().isBackKeyPressed());
    }

    [Fact]
    public void UtilsScaleTheLayoutAndSeeTheBackKey()
    {
        Host.SetScreen(1280, 768);
        // On 1280 by 768 every expected value is 1.6 times its input, matching 1280/800 and
        // 768/480.
        Assert.Equal((640f, 384f, 640f, 384f), (Utils.getX(400), Utils.getY(240), Utils.percX(400), Utils.percY(240)));
        var watcher = new GameObject("watcher").AddComponent<BackKeyWatcher>();
        Host.Press(KeyCode.Escape);
        // The press counts on its own frame only, not on the following one.
        Assert.Equal(new[] { true, false }, watcher.seen);
    }
}
