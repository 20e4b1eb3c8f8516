/*
 * Checks each script's effect by building a fresh scene with Example.Build, driving it through
 * Example.Frame with at most one axis set by the local Frame helper, and reading the player's
 * body, the camera and the stars back from GameObject.live. Expected numbers are traced through
 * the stub physics: each frame is two steps of 0.02, so a steady force F adds 0.04·F to velocity.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a behaviour, through the example's scene; one class, so that they run one at a time.
public class GameTests
{
    static GameObject Player => GameObject.Find("Player");
    static Rigidbody2D Rigid => Player.GetComponent<Rigidbody2D>();
    static Vector3 CameraPosition => Camera.main.transform.position;
    static Transform[] Stars => GameObject.live.Where(g => g.GetComponent<StarParticle>() != null).Select(g => g.transform).ToArray();

    static void Frame(string axis = "", float value = 0f)
    {
        Input.axes.Clear();
        // With no argument, an empty-named axis is set to 0, so every axis a script reads gives 0.
        Input.axes[axis] = value;
        Example.Frame();
    }

    [Fact]
    public void ThrustPushesAlongUpAndSetsTheFlame()
    {
        Example.Build();
        Frame("Throttle", 1f);
        // The expected 0.4 is a thrust of 10 along up, (0,1) at angle 0, over two 0.02 steps with
        // no drag.
        Assert.Equal((0f, 10f * 2f * Time.deltaTime), (Rigid.velocity.x, Rigid.velocity.y));
        var fire = Player.GetComponent<ParticleSystem>();
        Assert.Equal((100f, 0.2f), (fire.emissionRate, fire.startSize));
    }

    [Fact]
    public void PositiveHorizontalTurnsClockwise()
    {
        Example.Build();
        Frame("Horizontal", 1f);
        // A torque of -1 a step gives an angle of -dt² after one step and -3dt² after two, so up.x
        // = -sin(-3dt²) ≈ 0.0012.
        Assert.Equal(3f * Time.deltaTime * Time.deltaTime, Player.transform.up.x, 6);
    }

    [Fact]
    public void DampenRaisesDragToFiveThenReleaseDropsIt()
    {
        Example.Build();
        Rigid.drag = 4.99f;
        Frame("Dampen", 1f);
        Assert.Equal(4.99f + 2f * Time.deltaTime, Rigid.drag, 5);
        Frame();
        Assert.Equal(0f, Rigid.drag);
    }

    [Fact]
    public void EveryPlanetPullsWithAForceOfOne()
    {
        Example.Build("100,0", "0,-30");
        Frame();
        // The unit pulls toward (100,0) and (0,-30) are (1,0) and (0,-1), giving (0.04, -0.04)
        // after two steps.
        Assert.Equal(2f * Time.deltaTime, Rigid.velocity.x, 5);
        Assert.Equal(-2f * Time.deltaTime, Rigid.velocity.y, 5);
    }

    [Fact]
    public void CameraLeadsTheRocketAnyWayAndZoomsWithinBounds()
    {
        Example.Build();
        Rigid.velocity = new Vector2(-100f, 200f);
        Frame("Mouse ScrollWheel", 1f);
        Assert.Equal((-2f, 3f, -145f), (CameraPosition.x, CameraPosition.y, CameraPosition.z));
        Frame("Mouse ScrollWheel", 2f);
        // z is held between -300 and -140: a scroll of 2 from -145 stops at -140, and a scroll of
        // -40 stops at -300.
        Assert.Equal(-140f, CameraPosition.z);
        Frame("Mouse ScrollWheel", -40f);
        Assert.Equal(-300f, CameraPosition.z);
    }

    [Fact]
    public void DotsFollowThePredictedPath()
    {
        Example.Build("100,0");
        Rigid.velocity = new Vector2(0f, 5f);
        Frame();
        var dots = GameObject.FindGameObjectsWithTag("PredictionPoint").Select(d => d.transform.position).ToArray();
        Assert.Equal((1f, 5f, -130f), (dots[0].x, dots[0].y, dots[0].z));
        // The pull at the first dot, (1,5), points toward the planet at (100,0), along (99,-5)
        // scaled to length one.
        Vector2 pull = new Vector2(99f, -5f) / new Vector2(99f, -5f).magnitude;
        Assert.Equal((2f + pull.x, 10f + pull.y), (dots[1].x, dots[1].y));
    }

    [Fact]
    public void FiveThousandStarsSpawnAroundTheCamera()
    {
        Example.Build();
        Frame();
        Assert.Equal(5000, Stars.Length);
        Assert.All(Stars, s => Assert.True(Math.Abs(s.position.x) <= 1000f && Math.Abs(s.position.y) <= 1000f && s.position.z >= 0f && s.position.z <= 100f));
        Assert.Contains(Stars, s => s.position.x < -900f);
    }

    [Fact]
    public void FarStarsAreMovedBackAroundTheCamera()
    {
        Example.Build();
        Frame();
        Player.transform.position = new Vector3(5000f, 0f, 0f);
        Frame();
        // After the jump, every star must have been moved back to within 1000 of x 5000, and none
        // may lie within 100 of the camera.
        Assert.All(Stars, s => Assert.True(Vector2.Distance(s.position, CameraPosition) >= 100f && Math.Abs(s.position.x - 5000f) <= 1000f && Math.Abs(s.position.y) <= 1000f && s.localScale.x == 0.25f));
    }

    [Fact]
    public void TheStartPrintsTheStateAfterEachFrame()
    {
        Console.SetIn(new StringReader("Throttle=1\nThrottle=1,Horizontal=1\n\n"));
        var output = new StringWriter();
        Console.SetOut(output);
        Example.Main(new[] { "100,0", "-50,50" });
        string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(3, lines.Length);
        Assert.Contains("flame 100 0.2", lines[1]);
        // The trailing space pins the size to 0 rather than, say, 0.2; the blank third line sets
        // no axes, so the flame is out.
        Assert.Contains("flame 0 0 ", lines[2]);
    }
}
