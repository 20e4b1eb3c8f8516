// The example: it does the engine's part. It builds the scene, with a planet at each x,y argument,
// and runs a frame a line of input (axis=value pairs), printing the state after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Example
{
    /// <summary>
    /// Behaviours that have had Start; HashSet.Add returns false for one already in it, so
    /// FindAll(started.Add) in Frame both picks out the new ones and marks them.
    /// </summary>
    static readonly HashSet<MonoBehaviour> started = new();

    public static void Main(string[] args)
    {
        Build(args);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Cleared each line so an axis left out reads 0; a blank line gives no pairs, and so a
            // frame with every axis at 0.
            Input.axes.Clear();
            foreach (string[] axis in line.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
            {
                Input.axes[axis[0]] = float.Parse(axis[1]);
            }
            Frame();
            GameObject player = GameObject.Find("Player");
            var fire = player.GetComponent<ParticleSystem>();
            var rigid = player.GetComponent<Rigidbody2D>();
            // Dots come back in creation order, as live keeps it, so these are the first and last
            // of the ten that Build makes.
            Transform[] dots = GameObject.FindGameObjectsWithTag("PredictionPoint").Select(g => g.transform).ToArray();
            var stars = GameObject.live.Where(g => g.GetComponent<StarParticle>() != null).Select(g => g.transform.position).ToList();
            Console.WriteLine($"position {V(player.transform.position)} velocity {V(rigid.velocity)} heading {V(player.transform.up)} drag {rigid.drag} flame {fire.emissionRate} {fire.startSize} camera {V(Camera.main.transform.position)} dots {V(dots[0].position)} {V(dots[^1].position)} stars {stars.Count} {V(new Vector3(stars.Average(p => p.x), stars.Average(p => p.y), stars.Average(p => p.z)))}");
        }
    }

    public static void Build(params string[] planets)
    {
        // Invariant culture keeps the decimal point a dot, so parsed and printed floats never
        // clash with the commas between pairs and coordinates.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Clearing the shared statics lets Build run again, as each test does, with no objects or
        // Start marks left from an earlier scene.
        GameObject.live.Clear();
        started.Clear();
        var star = new GameObject("StarParticleObject");
        star.AddComponent<StarParticle>();
        // The star template leaves live, so Frame never runs its behaviour and the star count
        // skips it, while Resources still hands it to Instantiate.
        GameObject.live.Remove(star);
        Resources.assets["StarParticleObject"] = star;
        var player = new GameObject("Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<PlayerMovement>().rocketFire = player.AddComponent<ParticleSystem>();
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraMovement>();
        // Each argument is "x,y"; for example, "100,0" puts a planet at (100, 0, 0).
        foreach (float[] xy in planets.Select(p => p.Split(',').Select(n => float.Parse(n)).ToArray()))
        {
            new GameObject("Planet") { tag = "Planet" }.AddComponent<Planet>().transform.position = new Vector3(xy[0], xy[1], 0f);
        }
        for (int i = 0; i < 10; i++)
        {
            new GameObject("Dot") { tag = "PredictionPoint" };
        }
        new GameObject("Path").AddComponent<ProjectilePath>();
        new GameObject("Stars").AddComponent<StarSpawner>();
    }

    // Start on each new behaviour (stars made meanwhile too), Update on each, then twice
    // FixedUpdate on each and a physics step.
    public static void Frame()
    {
        List<MonoBehaviour> fresh;
        // A clone made during Start holds copied behaviours not yet in started, so the loop
        // repeats until a pass finds none.
        while ((fresh = Behaviours().FindAll(started.Add)).Count > 0)
        {
            fresh.ForEach(b => Call(b, "Start"));
        }
        Behaviours().ForEach(b => Call(b, "Update"));
        for (int step = 0; step < 2; step++)
        {
            Behaviours().ForEach(b => Call(b, "FixedUpdate"));
            // Two steps of 0.02 per frame; the tests' 2f * Time.deltaTime comes from this.
            Physics2D.Simulate(Time.deltaTime);
        }
    }

    static List<MonoBehaviour> Behaviours() => GameObject.live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

    /// <summary>
    /// Only non-public instance methods are found; a behaviour without the method gets null and is
    /// skipped by ?..
    /// </summary>
    static void Call(MonoBehaviour behaviour, string method) =>
        behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, null);

    static string V(Vector3 v) => $"({v.x} {v.y} {v.z})";
}
