/*
 * Each test builds a fresh Scene through Run, steps a number of frames and checks one behaviour:
 * grid scaling, wing turning, the tank's damage and aim, holding fire, and the blood overlay.
 * Health is static and carries over between tests, so the tests compare it before and after.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that tests sharing the engine's static state run one at a time.
public class SceneTests
{
    static Scene Run(float playerX, float playerZ, int frames, int width = 534, int height = 320)
    {
        var scene = new Scene(width, height, playerX, playerZ);
        for (int i = 0; i < frames; i++) scene.Frame();
        return scene;
    }

    [Fact]
    public void GridScalesToTheScreen()
    {
        // A 1068 by 640 screen gives twice the 100 by 50 cell and 10 by 5 spacing that Scene sets.
        var grid = Run(0, 20, 0, 1068, 640).grid;
        Assert.Equal(new Vector2(200, 100), grid.cellSize);
        Assert.Equal(new Vector2(20, 10), grid.spacing);
    }

    [Fact]
    public void WingsTurnAtTheirSpeed()
    {
        // Ten frames of 0.1 s make one second in all.
        Assert.Equal(2f, Run(0, 20, 10).wings.eulerAngles.y, 3);
    }

    [Fact]
    public void TankInSightDrainsHealthAndTurnsToThePlayer()
    {
        float health = GunHanddle.health;
        var ai = Run(3, 3, 10).ai;
        // Ten frames in sight cost 5 health.
        Assert.Equal(health - 5, GunHanddle.health, 3);
        Assert.True(ai.pe.enabled);
        // From (0, 0.5), where its first move took it, the player at (3, 3) lies at yaw 50.2.
        Assert.Equal(new Vector3(0, 0, 0.5f), ai.transform.position);
        Assert.Equal(50.2f, ai.transform.eulerAngles.y, 0.05f);
    }

    [Theory]
    [InlineData(0, 6, false)]
    [InlineData(3, 3, true)]
    public void TankOutOfRangeOrBehindCoverHoldsFire(float playerX, float playerZ, bool cover)
    {
        // Zero frames means only Start has run, so the wall is in place before the single Frame.
        var scene = Run(playerX, playerZ, 0);
        if (cover)
        {
            var wall = new GameObject("Wall");
            wall.AddComponent<SphereCollider>();
            // The wall sits at the midpoint of the line from the tank at the origin to the player
            // at (3, 3).
            wall.transform.position = new Vector3(1.5f, 0, 1.5f);
        }
        float health = GunHanddle.health;
        scene.Frame();
        Assert.Equal(health, GunHanddle.health);
        Assert.False(scene.ai.pe.enabled);
    }

    [Theory]
    [InlineData(3, true)]
    [InlineData(6, false)]
    public void BloodCoversTheScreenWhileTheTankAttacks(float playerZ, bool drawn)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Run(3, playerZ, 1, 1068, 640);
        // Captures the line that DrawTexture prints, with a rect spanning the full 1068 by 640
        // screen.
        Assert.Equal(drawn, output.ToString().Contains($"gui: blood over {new Rect(0, 0, 1068, 640)}"));
    }
}
