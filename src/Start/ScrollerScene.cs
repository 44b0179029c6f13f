using UnityEngine;
using static SceneKit;

/// <summary>Scene 2, the side-scroller.</summary>
public static class ScrollerScene
{
    public static void Build()
    {
    }
}
