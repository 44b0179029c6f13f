using UnityEngine;
using static SceneKit;

/// <summary>Scene 1, the space shooter.</summary>
public static class ShooterScene
{
    public static void Build()
    {
    }
}
