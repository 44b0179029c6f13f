/*
 * This builds the shooter scene. The camera carries the mode and orientation scripts. Template
 * objects made with GameObject.Asset by Prefab are handed to the bullet, enemy, asteroid, coin and
 * ship components. Then come the ship, the HUD labels, the pause button, three forms and the
 * background. Prefab names each template and its texture the same and gives it a trigger collider
 * 4 deep.
 */
using UnityEngine;
using static SceneKit;

/// <summary>
/// Scene 1, the space shooter: the ship, the camera with the game modes, the labels, the start,
/// pause and game-over forms, the background that takes the taps, and the prefabs the ship and
/// its enemies send in. Play objects have deep colliders so that depth never keeps them apart;
/// the forms and the background lie outside that depth.
/// </summary>
public static class ShooterScene
{
    public static void Build()
    {
        // GameMode starts before the ship, which pauses the game through it.
        var camera = Make(AsteroidsValues.MAIN_CAMERA, 1, 1, -10);
        View(camera);
        camera.AddComponent<GameMode>();
        camera.AddComponent<AsteroidsOrientation>();

        // One explosion template is shared by the asteroids, the enemy ship, the coin, the
        // power-ups and the player.
        var explosion = Prefab("explosion", 0, 0);
        explosion.AddComponent<AnimationExplosion>().textures = Textures("explosion_", 9);
        // The CLONE marker is stripped from the bullet constants, so each template's name is the
        // constant without it.
        var ourBullet = Prefab(AsteroidsValues.SHIP_BULLET.Replace(AsteroidsValues.CLONE, ""), 0.4f, 0.2f);
        ourBullet.AddComponent<AnimationOurBullet>();
        var enemyBullet = Prefab(AsteroidsValues.ENEMY_BULLET.Replace(AsteroidsValues.CLONE, ""), 0.4f, 0.2f);
        enemyBullet.AddComponent<AudioSource>();
        enemyBullet.AddComponent<AnimationEnemyBullet>().audioShoot = Sound("enemy_shoot");
        var rockets = Prefab(AsteroidsValues.ROCKETS4, 1, 4);
        rockets.AddComponent<Animation4Rockts>();
        // Asteroid names are numbered 1 to 4 (i + 1), while their array slots are 0 to 3.
        var asteroids = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            asteroids[i] = Prefab(AsteroidsValues.ASTEROID + (i + 1), 1, 1);
            asteroids[i].AddComponent<AnimationAsteroid>().explosion = explosion;
        }
        var enemy = Prefab("enemy_ship", 1, 0.8f);
        var enemyShip = enemy.AddComponent<AnimationEnemyShip>();
        enemyShip.enemyBullet = enemyBullet;
        enemyShip.explosion = explosion;
        enemyShip.textures = Textures("enemy_", 8);
        enemyShip.deathSound = Sound("death");
        var coin = Prefab("coin", 0.6f, 0.6f);
        var animationCoin = coin.AddComponent<AnimationCoin>();
        animationCoin.explosion = explosion;
        animationCoin.pickCoin = Sound("pick_coin");
        var powerUps = new[] { Prefab(AsteroidsValues.POWER_ROCKET, 0.8f, 0.8f), Prefab(AsteroidsValues.POWER_SHIELD, 0.8f, 0.8f) };
        foreach (var powerUp in powerUps) powerUp.AddComponent<AnimationPowerUp>().explosion = explosion;

        var ship = Shape(AsteroidsValues.SHIP, -7, 0, 0, null, "pig_0");
        // The ship's trigger collider is 1 × 0.6 × 4, the same depth as every template.
        Box(ship, 1, 0.6f, 4, true);
        ship.AddComponent<AudioSource>();
        var player = ship.AddComponent<PigPlayer>();
        player.ourBullet = ourBullet;
        player.enemyBullet = enemyBullet;
        player.rockets4 = rockets;
        player.explosion = explosion;
        player.asteroids = asteroids;
        // The enemies array holds a single enemy template.
        player.enemies = new[] { enemy };
        player.powerUps = powerUps;
        player.coin = coin;
        player.textures = Textures("pig_", 8);
        player.rocketSound = Sound("rocket");
        player.clickSound = Sound("click");
        // The shield is named after its constant with the leading '/' removed, and sits at the
        // ship's origin.
        Shape(AsteroidsValues.SHIP_SHIELD.TrimStart('/'), 0, 0, 0, ship, "shield");

        Label(AsteroidsValues.SCORE, -6, 5.5f, -5, null, "0");
        // The money label starts as "0" followed by DOLLAR, while the score starts as "0" alone.
        Label(AsteroidsValues.MONEY, 6, 5.5f, -5, null, "0" + AsteroidsValues.DOLLAR);
        // The pause button is made with SceneKit.Button directly, so unlike the form buttons it
        // gets no AsteroidsButtons component.
        SceneKit.Button(AsteroidsValues.PAUSE, 9, 5.5f, -5, null, 1, 0.5f);

        // All three forms sit at z -5 and the loading screen at -6, on the opposite side of the
        // play objects from the background at z 5.
        var startForm = Shape("form_start", 1, 1, -5, null, "form_start");
        Button(AsteroidsValues.BUTTON_START, 0, 0, startForm);
        var pauseForm = Shape(AsteroidsValues.FORM_PAUSE, 1, 1, -5, null, "form_pause");
        Button(AsteroidsValues.BUTTON_RESUME, -1, 0, pauseForm);
        Button(AsteroidsValues.BUTTON_PAUSE_EXIT, 1, 0, pauseForm);
        var gameOverForm = Shape(AsteroidsValues.FORM_GAME_OVER, 1, 1, -5, null, "form_game_over");
        Label(AsteroidsValues.TEXT_GAME_OVER_SCORE, 0, 1, 0, gameOverForm);
        Label(AsteroidsValues.TEXT_GAME_OVER_HIGH_SCORE, 0, 0.5f, 0, gameOverForm);
        Label(AsteroidsValues.TEXT_GAME_OVER_COINS, 0, 0, 0, gameOverForm);
        Button(AsteroidsValues.BUTTON_REPLY, -1, -1, gameOverForm);
        Button(AsteroidsValues.BUTTON_GAME_OVER_EXIT, 1, -1, gameOverForm);
        // The loading shape is not stored anywhere.
        Shape(MainPrefs.GAMEOBJECT_LOADING, 1, 1, -6, null, "loading");

        var background = Make("background", 1, 1, 5);
        // The background starts with no texture. AsteroidsBackgroundChanger is given space_0 to
        // space_2.
        Paint(background, null);
        // The background's solid 24 × 14 collider is the surface that takes taps.
        Box(background, 24, 14, 1);
        background.AddComponent<AsteroidsBackgroundChanger>().textures = Textures("space_", 3);
    }

    static GameObject Prefab(string name, float width, float height)
    {
        GameObject prefab = GameObject.Asset(name);
        Paint(prefab, name);
        // Every template's trigger collider is 4 deep, whatever its width and height.
        Box(prefab, width, height, 4, true);
        return prefab;
    }

    static void Button(string name, float x, float y, GameObject parent)
    {
        // Form buttons are 1 × 0.5 and carry AsteroidsButtons.
        SceneKit.Button(name, x, y, 0, parent, 1, 0.5f).AddComponent<AsteroidsButtons>();
    }
}
