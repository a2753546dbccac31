/*
 * Drives a ball course frame by frame. The constructor clears Engine.objects and builds a fresh
 * Course. Each test then advances it with Frames, which holds one key through n calls to
 * Engine.Frame, or with Course.Play and Course.Touch events. It checks the resulting positions,
 * velocities, angles and clock text. Expected numbers take 50 frames as one second, a frame of
 * 0.02 s.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the engine's state is shared, so the tests run one at a time.
public class GameTests
{
    Course c;

    public GameTests()
    {
        // Clearing first keeps objects from an earlier test out of Engine.objects.
        Engine.objects.Clear();
        c = new Course();
    }

    static void Frames(int n, string key = null)
    {
        if (key != null) Input.held.Add(key);
        for (int i = 0; i < n; i++) Engine.Frame();
        // The key is released after the loop, so the next call starts with nothing held.
        Input.held.Clear();
    }

    static Vector3 Velocity(playermove ball) => ball.GetComponent<Rigidbody>().velocity;

    [Fact]
    public void LookAtObjectsFollowTheirBallAndTurnWithTheirOwnKeys()
    {
        c.look.position = new Vector3(0, 1, 0);
        Frames(10, "w");
        Assert.Equal(c.player.transform.position + new Vector3(0, 1, 0), c.look.position);
        // Five frames of a give look.angle -10, 2 degrees a frame; right turns only look2, so
        // three frames give 6.
        Frames(5, "a");
        Frames(3, "right");
        Assert.Equal((-10f, 6f), (c.look.angle, c.look2.angle));
        Frames(5, "d");
        Frames(3, "left");
        Assert.Equal((0f, 0f), (c.look.angle, c.look2.angle));
    }

    [Fact]
    public void EachBallIsPushedAlongItsCameraByItsOwnKeys()
    {
        Frames(1, "w");
        // 300 × deltaTime a frame, toward the ball from its camera 2 up and 6 behind.
        var push = 300 * 0.02f * 0.02f / MathF.Sqrt(40);
        Assert.Equal(6 * push, Velocity(c.player).z, 5);
        Assert.Equal(Vector3.zero, Velocity(c.player2));
        // One frame of s cancels the earlier w frame, bringing z velocity back to 0.
        Frames(1, "s");
        Frames(1, "up");
        Assert.Equal(0, Velocity(c.player).z, 5);
        Assert.Equal(6 * push, Velocity(c.player2).z, 5);
        Frames(1, "down");
        // At 2 degrees a frame, 45 frames swing the camera 90 degrees.
        Frames(45, "d");
        Frames(1, "w");
        // The camera has swung a quarter turn around the ball.
        Assert.Equal(6 * push, Velocity(c.player).x, 5);
        Assert.Equal(0, Velocity(c.player2).z, 5);
    }

    [Fact]
    public void FallingPutsTheBallAtTheLastStepTouched()
    {
        c.Play("w");
        c.Play("fall");
        Assert.Equal(Vector3.zero, c.player.transform.position);
        Assert.Equal(Vector3.zero, Velocity(c.player));
        c.Play("step_5");
        Assert.Equal(new Vector3(7.6f, -10.6f, 459), c.player.respawn);
        c.Play("step_6");
        c.Play("block");
        c.Play("fall");
        // Touching the block after step_6 leaves the respawn at step_6.
        Assert.Equal(new Vector3(7.6f, -10.6f, 608), c.player.transform.position);
    }

    [Fact]
    public void CylinderTurns70DegreesASecond()
    {
        Frames(50);
        Assert.Equal(70, c.cylinder.angle, 3);
    }

    [Fact]
    public void BlockFadesThenLetsThroughFor1Point5SecondsOnPlayersTouchOnly()
    {
        var material = c.block.GetComponent<Renderer>().material;
        var box = c.block.GetComponent<BoxCollider>();
        Frames(1);
        c.Touch(c.block, c.player2.gameObject);
        // A touch by player2 starts nothing, so 80 frames later the block is unchanged.
        Frames(80);
        Assert.Equal((1f, true), (material.color.a, box.enabled));
        c.Touch(c.block, c.player.gameObject);
        Frames(10);
        // Alpha drops 0.01 a frame: 0.9 after 10 frames, 0.1 after 50; the collider switches off
        // at frame 75.
        Assert.Equal(0.9f, material.color.a, 5);
        Frames(40);
        Assert.Equal(0.1f, material.color.a, 5);
        Frames(24);
        Assert.True(box.enabled);
        Frames(1);
        Assert.False(box.enabled);
        Frames(50);
        // A touch during the cycle starts nothing new.
        c.Touch(c.block, c.player.gameObject);
        Frames(24);
        Assert.False(box.enabled);
        Frames(1);
        // The collider stays off 75 frames (1.5 s), then alpha and collider return together.
        Assert.Equal((1f, true), (material.color.a, box.enabled));
        Frames(60);
        Assert.Equal((1f, true), (material.color.a, box.enabled));
    }

    [Fact]
    public void ClockShowsWholeSecondsGone()
    {
        Frames(49);
        Assert.Equal("Time: 0", c.clock.GetComponent<Text>().text);
        Frames(101);
        // 150 frames are 3 s.
        Assert.Equal("Time: 3", c.clock.GetComponent<Text>().text);
    }
}
