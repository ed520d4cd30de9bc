/*
 * Builds a headless scene and runs it. Build clears the engine, then creates the focal point, the
 * active player ball with its hidden power-up indicator, and a spawn manager holding inactive
 * enemy and pickup templates. Main fixes the input axes from the command line, steps whole seconds
 * of 60 frames, and prints a status line after each second.
 */
using UnityEngine;

public static class Example
{
    public static playerController Build()
    {
        Engine.Reset();
        new GameObject("focal point").AddComponent<camera>().speed = 90;
        var player = Body<playerController>("player", true);
        player.speed = 5;
        player.powerupindicator = new GameObject("powerup indicator") { activeSelf = false };
        var manager = new GameObject("spawn manager").AddComponent<spawnManager>();
        manager.spawnprefab = Body<enemy>("enemy").gameObject;
        manager.powerupprefab = Body<powerupRotation>("powerup").gameObject;
        manager.powerupprefab.GetComponent<Collider>().isTrigger = true;
        return player;
    }

    /// <summary>
    /// Templates stay inactive so the engine neither updates, moves nor collides them, while clones
    /// made by Instantiate start active.
    /// </summary>
    static T Body<T>(string name, bool active = false) where T : Component, new() // a prefab is kept inactive
    {
        var body = new GameObject(name) { tag = name, activeSelf = active };
        body.AddComponent<Rigidbody>();
        body.AddComponent<Collider>();
        return body.AddComponent<T>();
    }

    static void Main(string[] args)
    {
        var ball = Build();
        // The arguments are the horizontal axis, the vertical axis and the number of seconds, and
        // the axes stay fixed for the whole run.
        Input.axes["Horizontal"] = float.Parse(args[0]);
        Input.axes["Vertical"] = float.Parse(args[1]);
        for (int second = 1; second <= int.Parse(args[2]); second++)
        {
            // Sixty frames of 1/60 s make one simulated second before each printout.
            for (int frame = 0; frame < 60; frame++) Engine.Frame(1 / 60f);
            var enemies = Object.FindObjectsOfType<enemy>();
            var p = ball.transform.position;
            System.Console.WriteLine($"{second}s: view {GameObject.Find("focal point").transform.rotation.y:F0}, ball x {p.x:F1} z {p.z:F1}, {enemies.Length} enemies, " +
                $"one {(enemies[0].transform.position - p).magnitude:F1} away, {Object.FindObjectsOfType<powerupRotation>().Length} pickups, power-up {ball.powerup}");
        }
    }
}
