using UnityEngine;
using static SceneKit;

/// <summary>Scene 3, the ping-pong.</summary>
public static class PingPongScene
{
    public static void Build()
    {
    }
}
