using UnityEngine;
using static SceneKit;

/// <summary>
/// Scene 2, the side-scroller: the runner, the game manager with its score and pillar prefab, the
/// scrolling background, the tap area that makes the runner jump, the bobbing title and the exit.
/// </summary>
public static class ScrollerScene
{
    public static void Build()
    {
        View(Make(MainPrefs.GAMEOBJECT_MAIN_CAMERA, 0, 0, -10)).gameObject.AddComponent<ExitApp>();

        var pillar = GameObject.Asset("Pillar");
        Paint(pillar, "pillar");
        Box(pillar, 0.5f, 1, 1);
        pillar.AddComponent<Pillar>();

        var managerObj = Make("GameManager", 0, 0, 0);
        var manager = managerObj.AddComponent<GameManager>();
        manager.pillar = pillar;
        manager.scoreText = Label("Score_Text", 0, 4, -1, managerObj);

        var playerObj = Shape("Player", -3, 0, 0, null, "runner");
        Box(playerObj, 0.5f, 0.5f, 1, true);
        var player = playerObj.AddComponent<Player>();
        player.gameManager = manager;

        Shape("Background", 0, 0, 5, null, "background").AddComponent<Scroll>().speed = 1;

        var tapArea = Make("Tap_Area", 0, 0, -5);
        Box(tapArea, 20, 12, 0.1f);
        tapArea.AddComponent<Button>().target = playerObj;

        Label("Title", 0, 0, -2, null, "Run!").gameObject.AddComponent<Test>();
    }
}
