using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: registers the scene builders by build index, loads the home scene and hands the
/// console's commands to the engine.
/// </summary>
public static class Program
{
    public static void RegisterScenes()
    {
        SceneManager.Register(0, HomeScene.Build);
        SceneManager.Register(1, ShooterScene.Build);
        SceneManager.Register(2, ScrollerScene.Build);
        SceneManager.Register(3, PingPongScene.Build);
    }

    public static void Main()
    {
        RegisterScenes();
        Host.Paced = true;
        Host.Start(0);
        Host.Run(Console.In);
    }
}
