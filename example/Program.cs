// Plays the engine's part for one scene of the scripts. Arguments: width height playerX playerZ.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Drives one scene from the command line. Arg reads the numeric arguments by position, using a
// 1068 by 640 screen and a player at X 3, Z 3 for any that are absent; float.Parse throws on a
// malformed one. Scene builds the player, tank, menu grid and wings, then runs Start on the three
// scripts. Each Frame advances the static clock by 0.1 s and runs Update, then OnGUI. The loop
// steps twenty frames and prints health, the tank's pose and its effect flags after each one.
float Arg(int i, float missing) => args.Length > i ? float.Parse(args[i]) : missing;
var scene = new Scene((int)Arg(0, 1068), (int)Arg(1, 640), Arg(2, 3), Arg(3, 3));
Console.WriteLine($"grid cell {scene.grid.cellSize}, spacing {scene.grid.spacing}");
for (int i = 0; i < 20; i++)
{
    scene.Frame();
    var tank = scene.ai.transform;
    Console.WriteLine($"t {Time.time:F1}: health {GunHanddle.health:F1}, tank at ({tank.position.x:F2}, {tank.position.z:F2}) yaw {tank.eulerAngles.y:F1}, " +
        $"pe {scene.ai.pe.enabled}, blood {scene.ai.isDrawBloodTexture}, wings yaw {scene.wings.eulerAngles.y:F1}");
}

public class Scene
{
    public tankaii ai;
    public GridLayoutGroup grid;
    public Transform wings;
    readonly MonoBehaviour[] scripts;
    int frame;

    // Empties what the last scene left, as loading a scene does.
    public Scene(int width, int height, float playerX, float playerZ)
    {
        GameObject.live.Clear();
        // Set before Call("Start"). With no frame run yet, the grid already reflects the screen
        // size.
        Screen.width = width;
        Screen.height = height;
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<SphereCollider>();
        player.transform.position = new Vector3(playerX, 0f, playerZ);
        var tank = new GameObject("Tank");
        tank.AddComponent<SphereCollider>();
        tank.AddComponent<Rigidbody>();
        ai = tank.AddComponent<tankaii>();
        ai.enemy = tank.transform;
        ai.pe = new GameObject("Effect").AddComponent<Renderer>();
        ai.enemyattack = new AudioClip { name = "enemyattack", length = 1f };
        ai.blood = new Texture { name = "blood" };
        var menu = new GameObject("Menu");
        grid = menu.AddComponent<GridLayoutGroup>();
        grid.cellSize = new Vector2(100f, 50f);
        grid.spacing = new Vector2(10f, 5f);
        var mainwings = new GameObject("Wings").AddComponent<mainwings>();
        wings = mainwings.transform;
        scripts = new MonoBehaviour[] { ai, menu.AddComponent<gridlayoutScript>(), mainwings };
        Call("Start");
    }

    public void Frame()
    {
        Time.deltaTime = 0.1f;
        // Frame n sets time to n × 0.1, so the first Frame reads 0.1 and the twentieth reads 2.0.
        Time.time = ++frame * 0.1f;
        Call("Update");
        Call("OnGUI");
    }

    // The engine calls these private methods by name.
    void Call(string method)
    {
        // Scripts run in array order: tank, grid, wings. Only non-public instance methods are
        // found, and ?. skips a script that has none by that name.
        foreach (var s in scripts)
            s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(s, null);
    }
}
