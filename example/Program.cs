// The engine's part, as a scene would do it: builds the course, then plays one second of frames
// for each argument: a key held, an object that "player" rolls into, or "fall".
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Builds a course of objects in the stub engine, then takes each command-line argument as one
// input and prints the state it leaves behind: both balls, their look-at objects, the block's
// alpha and collider, the cylinder's angle and the clock text. Every GameObject joins
// Engine.objects when it is constructed, which is how Play finds a touched object by name and how
// Engine.Frame starts and updates them all. State carries over from one argument to the next.
var c = new Course();
foreach (var arg in args)
{
    c.Play(arg);
    var block = c.block.GetComponent<Renderer>().material.color.a;
    Console.WriteLine($"{arg}: player {c.player.transform.position} player2 {c.player2.transform.position} respawn {c.player.respawn}"
        + $" look at {c.look.angle:0} look at2 {c.look2.angle:0} block alpha {block:0.0} collider {c.block.GetComponent<BoxCollider>().enabled}"
        + $" cylinder {c.cylinder.angle:0} {c.clock.GetComponent<Text>().text}");
}

public class Course
{
    public playermove player, player2;
    public Transform look, look2, cylinder;
    public GameObject block;
    public timer clock;

    public Course()
    {
        player = Ball("player", "look at", 0, out look);
        player2 = Ball("player2", "look at2", 3, out look2);
        for (int i = 1; i <= 6; i++) new GameObject("step_" + i);
        block = new GameObject("block");
        block.AddComponent<first_obstacle>();
        block.AddComponent<Renderer>();
        block.AddComponent<BoxCollider>();
        var cylinderObject = new GameObject("cylinder");
        cylinderObject.AddComponent<cylinder_rotate>();
        cylinder = cylinderObject.transform;
        var clockObject = new GameObject("clock");
        clockObject.AddComponent<Text>();
        clock = clockObject.AddComponent<timer>();
    }

    // A ball with its "look at" object placed on it, and a camera under that, behind and above.
    static playermove Ball(string name, string lookName, float x, out Transform look)
    {
        var ball = new GameObject(name);
        ball.transform.position = new Vector3(x, 0, 0);
        ball.AddComponent<Rigidbody>();
        var lookObject = new GameObject(lookName);
        lookObject.transform.position = ball.transform.position;
        lookObject.AddComponent<camera_move>().Target = ball;
        var camera = new GameObject("camera");
        // The camera's world position follows the look object's angle: at 0 it is (x, 2, -6), and
        // at 90 it is (x - 6, 2, 0).
        camera.transform.parent = look = lookObject.transform;
        camera.transform.localPosition = new Vector3(0, 2, -6);
        var move = ball.AddComponent<playermove>();
        move.Target = ball;
        move.player_camera = camera;
        move.respawn = ball.transform.position;
        return move;
    }

    // A contact goes to both objects.
    public void Touch(GameObject a, GameObject b)
    {
        a.SendMessage("OnCollisionEnter", new Collision(b));
        b.SendMessage("OnCollisionEnter", new Collision(a));
    }

    public void Play(string arg)
    {
        // The lookup runs first, but "fall" is tested before its result is used; if several
        // objects share the name, the first one created wins.
        var hit = Engine.objects.FirstOrDefault(o => o.name == arg);
        var ball = player.transform;
        if (arg == "fall") ball.position = new Vector3(ball.position.x, -91, ball.position.z);
        else if (hit != null) Touch(player.gameObject, hit);
        else Input.held.Add(arg);
        // 50 frames of 0.02 s advance Time.time by one second, and the keys are cleared only
        // afterwards, so a key stays held for all of them.
        for (int i = 0; i < 50; i++) Engine.Frame();
        Input.held.Clear();
    }
}
