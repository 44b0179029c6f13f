using UnityEngine;
using static SceneKit;

/// <summary>
/// Scene 3, the ping-pong: the camera with the options, the ball, the two players, the walls and
/// goals, the field that takes the taps, the scores, the buttons and forms, the GOOOAL effect and
/// the ball-hit prefab. The field and the buttons lie outside the depth in which the ball moves.
/// </summary>
public static class PingPongScene
{
    public static void Build()
    {
        // FormOptions starts before the ball, which then pauses itself until Button Start.
        var camera = Make(PrefsSoccer.MAIN_CAMERA, 0, 1, -10);
        View(camera);
        camera.AddComponent<AudioSource>();
        var options = camera.AddComponent<FormOptions>();
        camera.AddComponent<SoccerRayCast>().clickAudio = Sound("click");
        camera.AddComponent<SoccerOrientation>();

        var ballHit = GameObject.Asset("Ball Hit");
        Paint(ballHit, "ball_hit_0");
        ballHit.AddComponent<AnimationBallHit>().textures = Textures("ball_hit_", 9);

        var ballObj = Shape(PrefsSoccer.BALL, 0, 1, -0.4f, null, "ball");
        Box(ballObj, 0.3f, 0.3f, 1);
        ballObj.AddComponent<AudioSource>();
        var ball = ballObj.AddComponent<AnimationBall>();
        ball.ballHit = ballHit;
        ball.audioHit = Sound("hit");
        ball.audioGooalFans = Sound("fans");
        ball.audioLose = Sound("lose");

        var left = Shape(PrefsSoccer.PLAYER_LEFT, -4.5f, 1, 0, null, "player_left_0");
        Box(left, 0.3f, 1.2f, 2);
        left.AddComponent<AnimationPlayerLeft>().textures = Textures("player_left_", 5);
        var right = Shape(PrefsSoccer.PLAYER_RIGHT, 4.5f, 1, 0, null, "player_right_0");
        Box(right, 0.3f, 1.2f, 2);
        right.AddComponent<AnimationPlayerRight>().textures = Textures("player_right_", 5);

        Box(Shape("Wall Top", 0, 4, 0, null, "wall"), 14, 1, 2);
        Box(Shape("Wall Bottom", 0, -2, 0, null, "wall"), 14, 1, 2);
        Goals(-6, PrefsSoccer.COLLIDER_LEFT_UP_GOAL, PrefsSoccer.COLLIDER_LEFT_GOAL, PrefsSoccer.COLLIDER_LEFT_DOWN_GOAL);
        Goals(6, PrefsSoccer.COLLIDER_RIGHT_UP_GOAL, PrefsSoccer.COLLIDER_RIGHT_GOAL, PrefsSoccer.COLLIDER_RIGHT_DOWN_GOAL);
        Box(Shape("Field", 0, 1, 2, null, "field"), 12, 6, 0.1f, true);
        Box(Make(PrefsSoccer.COLLIDER_RIGHT, 3, 1, -3), 6, 6, 0.1f, true);

        Label(PrefsSoccer.TEXT_SCORE_LEFT, -2, 4.5f, -1, null, "0");
        Label(PrefsSoccer.TEXT_SCORE_RIGHT, 2, 4.5f, -1, null, "0");
        Button(PrefsSoccer.BUTTON_START, 0, 1, -5, null);
        Button(PrefsSoccer.BUTTON_OPTIONS, 6, 4.5f, -5, null);
        var form = Shape(PrefsSoccer.FORM_OPTIONS, 0, 1, -4, null, "form_options");
        Label(PrefsSoccer.COIN_TEXT, 0, 1, 0, form, "0");
        Button(PrefsSoccer.BUTTON_RESUME, -1, 0, -0.5f, form);
        Button(PrefsSoccer.BUTTON_REFRESH, 0, 0, -0.5f, form);
        Button(PrefsSoccer.BUTTON_HOME, 1, 0, -0.5f, form);

        Shape("GOOOAL", 0, 1, 0, null, "goal").AddComponent<AnimationGOOOOAL>();
        options.loading = Shape(MainPrefs.GAMEOBJECT_LOADING, 0, 1, -6, null, "loading");
    }

    // Three goal triggers stacked from the top of the field to its bottom.
    static void Goals(float x, string up, string middle, string down)
    {
        Box(Make(up, x, 3, 0), 1, 1, 2, true);
        Box(Make(middle, x, 1, 0), 1, 3, 2, true);
        Box(Make(down, x, -1, 0), 1, 1, 2, true);
    }

    static void Button(string name, float x, float y, float z, GameObject parent)
    {
        SceneKit.Button(name, x, y, z, parent, 1, 0.5f).AddComponent<SoccerClickEffectButtonAction>();
    }
}
