/*
 * Build constructs the home scene in one pass. First, one object named MainPrefs.GAMEOBJECT_MAIN
 * gets the scene's scripts. Then the room, the baby, the cameras, the HUD, the forms, the hint and
 * ads objects and the LAN objects are made, and references to them are written into the fields of
 * the components held in locals. Build passes those locals to the helper methods BuildShop,
 * BuildDaily, BuildLan, Meter and LanBaby, which fill the remaining fields. Some objects are
 * looked up by name with GameObject.Find, so each one must already exist under exactly that name
 * when the lookup runs.
 */
using UnityEngine;
using static SceneKit;

/// <summary>
/// Scene 0, the home: the baby's room, its cameras, the HUD with the meters, the forms and the
/// LAN objects, with the fields the scene sets on the scripts.
/// </summary>
public static class HomeScene
{
    /// <summary>
    /// Each name's index is that form's index in forms.forms. The later lookups through
    /// MainPrefs.FORM_* constants depend on this order, so forms.forms[MainPrefs.FORM_SHOP] must
    /// land on the object built from "Form_Shop".
    /// </summary>
    static readonly string[] FormNames = { "Form_About", "Form_Shop", "Form_Rating", "Form_LevelUp", "Form_Games", "Form_Chat", "Form_Invite", "Form_Daily" };

    public static void Build()
    {
        // Main comes first: Forms before Rating and DailyReward, Main before DailyReward.
        var mainObj = new GameObject(MainPrefs.GAMEOBJECT_MAIN);
        // Most components kept in locals here get their fields filled further down in Build or in
        // its helpers, rather than at this point.
        var forms = mainObj.AddComponent<Forms>();
        var main = mainObj.AddComponent<Main>();
        mainObj.AddComponent<Rating>();
        var daily = mainObj.AddComponent<DailyReward>();
        var shop = mainObj.AddComponent<Shoping>();
        mainObj.AddComponent<TimeSpanAlgorithm>();
        mainObj.AddComponent<NetworkView>();
        var invite = mainObj.AddComponent<Invite>();
        var connect = mainObj.AddComponent<Connect>();
        var recorder = mainObj.AddComponent<EveryPlayRec>();
        var saver = mainObj.AddComponent<ProgressSave>();
        mainObj.AddComponent<UNativeLibNotification>();
        mainObj.AddComponent<ScreenTimeOut>();
        mainObj.AddComponent<AudioSource>();

        // The room.
        Box(Shape("Floor", -0.5f, 0, 0.5f), 12, 0.1f, 8, true);
        // The bed is tagged TAG_NON_WALKABLE and given a solid, non-trigger collider. The floor's
        // collider, by contrast, is a trigger.
        var bed = Shape("Bed", -4.2f, 0.5f, 2.3f, null, "bed");
        bed.tag = MainPrefs.TAG_NON_WALKABLE;
        Box(bed, 1.2f, 1, 1.2f);
        // The sleep and wake-up targets are bare objects with only a name and a position: one on
        // top of the bed, one beside it.
        Make(MainPrefs.GAMEOBJECT_SLEEP_TARGET, -4.2f, 1.05f, 2.3f);
        Make(MainPrefs.GAMEOBJECT_WAKEUP_TARGET, -3f, 0, 1.5f);
        // The coverlet is painted through Paint<SkinnedMeshRenderer> instead of Shape, so it
        // carries a SkinnedMeshRenderer and not a MeshRenderer.
        var coverlet = Make(MainPrefs.GAMEOBJECT_COVERLET, -4.2f, 1.2f, 2.3f);
        Paint<SkinnedMeshRenderer>(coverlet, "coverlet");
        Box(coverlet, 1, 0.2f, 1);
        var coverletHint = Shape("Coverlet_Hint", -4.2f, 1.6f, 2.3f, null, "hint_coverlet").AddComponent<CoverletHint>();
        // The Z shape sits at its holder's origin, so its position is the holder's (-4.2, 1.8,
        // 2.3), above the bed.
        Shape(MainPrefs.GAMEOBJECT_SLEEPING_Z, 0, 0, 0, Make("Sleeping_Z_Holder", -4.2f, 1.8f, 2.3f), "sleeping_z").AddComponent<SleepingZ>();
        var clickPoint = Shape("Click_Point", 0, -0.42f, 0, null, "click_point").AddComponent<CirclePoint>();
        var magic = Shape("Magic_Effect", 0, 0.5f, 0, null, "magic");
        // The magic effect starts inactive. Its only reference is handed to the Diaper component
        // below.
        magic.SetActive(false);

        // The baby.
        var baby = Make(MainPrefs.GAMEOBJECT_BABY, 0, 0, 0);
        // This agent speed of 0.5 is the same value LanBaby gives both networked babies.
        baby.AddComponent<NavMeshAgent>().speed = 0.5f;
        var animation = baby.AddComponent<Animation>();
        // BabyClips adds 15 clips of length 1. The milking clip is added separately with length 2
        // and exists only on this baby, not on the LAN babies.
        BabyClips(animation);
        Clips(animation, 2, MainPrefs.ANIMATION_MILKING);
        baby.AddComponent<AudioSource>();
        var mainBaby = baby.AddComponent<MainBaby>();
        Box(Make(MainPrefs.GAMEOBJECT_BABY_BODY, 0, 0, 0, baby), 0.4f, 0.6f, 0.4f);
        Shape(MainPrefs.GAMEOBJECT_SHADOW, 0, 0.001f, 0, baby, "shadow");
        // The empty suffix keeps the part names plain ("Body", "Hair"). The LAN babies add a
        // suffix, so no two parts share a name.
        GameObject[] parts = BabyParts(baby, "");
        shop.bodyParts = parts;

        // The cameras: the main one follows the baby; the others show the care scenes and the shop preview.
        var mainCamera = Make(MainPrefs.GAMEOBJECT_MAIN_CAMERA, -3.1f, 3, 0.1f);
        View(mainCamera);
        mainCamera.AddComponent<CameraMovement>();
        // The care cameras sit at heights 50, 60 and 70, and the HUD, forms and loading screen at
        // 100, 200 and 300. This keeps each of them and their children well apart from the room
        // and from one another.
        var milkingCamera = Make(MainPrefs.GAMEOBJECT_MILKING_CAMERA, 0, 50, 0);
        View(milkingCamera);
        Shape(MainPrefs.GAMEOBJECT_BOTTLE, 0, 0, 0.5f, milkingCamera, "bottle");
        var diapersCamera = Make(MainPrefs.GAMEOBJECT_DIAPERS_CAMERA, 0, 60, 0);
        View(diapersCamera);
        var diaper = Shape("Diaper", 0, -0.1f, 0.3f, diapersCamera, "diaper");
        Box(diaper, 0.1f, 0.1f, 0.1f, true);
        diaper.AddComponent<Diaper>().diaperMagicEffect = magic;
        Box(Shape(MainPrefs.GAMEOBJECT_DIAPER_MAIN, 0, 0.1f, 0.3f, diapersCamera, "diapers_main"), 0.1f, 0.1f, 0.1f);
        Shape("Diaper_Hint", 0.01f, 0.06f, 0.3f, diapersCamera, "hint_hand").AddComponent<DiaperHint>();
        var previewCamera = Make("Preview_Camera", 0, 70, 0);
        View(previewCamera);
        Button(MainPrefs.BUTTON_PREVIEW_OK, 0.3f, -0.5f, previewCamera);
        Button(MainPrefs.BUTTON_PREVIEW_X, -0.3f, -0.5f, previewCamera);
        // Only the main and preview cameras go to Forms. The milking and diapers cameras are not
        // listed.
        forms.cameras = new[] { mainCamera, previewCamera };

        // The HUD: counters, buttons and meters.
        var hud = Make("HUD", 0, 100, 0);
        main.levelText = new[] { Label("Level_Text", -1, 1, 0, hud) };
        // moneyText's second slot is left null here. BuildShop fills it with the shop form's money
        // label.
        main.moneyText = new[] { Label("Money_Text", 0, 1, 0, hud), null };
        main.milkText = new[] { Label("Milk_Text", 1, 1, 0, hud) };
        main.diaperText = new[] { Label("Diaper_Text", 1.5f, 1, 0, hud) };
        main.nameText = new[] { Label("Name_Text", -1.5f, 1, 0, hud) };
        string[] buttons = { MainPrefs.BUTTON_SLEEP, MainPrefs.BUTTON_MILK, MainPrefs.BUTTON_DIAPER, MainPrefs.BUTTON_FUN,
            MainPrefs.BUTTON_ABOUT, MainPrefs.BUTTON_SHOP, MainPrefs.BUTTON_NAME, MainPrefs.BUTTON_INVITATION,
            MainPrefs.BUTTON_RECORDING, MainPrefs.BUTTON_DAILY, MainPrefs.BUTTON_VIDEO };
        // Buttons step 0.4 apart from x = -2. The eleventh button (i = 10) lands at -2 + 10 × 0.4
        // = 2.
        for (int i = 0; i < buttons.Length; i++) Button(buttons[i], -2 + i * 0.4f, -1, hud);
        Shape(MainPrefs.GAMEOBJECT_RECORD_ICON, 1.2f, -1.3f, 0, hud);
        recorder.recordIcons = new[] { new Texture("icon_rec"), new Texture("icon_stop") };
        recorder.timeText = new[] { Label("Record_Time_Text", 1.6f, -1.3f, 0, hud, "0s") };

        // A step of 5 gives 21 textures named bar_0, bar_5, … up to bar_100 (20 × 5).
        Texture[] bar = Textures("bar_", 21, 5);
        var progress = new Progress[4];
        // There are four Progress meters and one Expiriance meter. The loop fills effects[0..3],
        // and the Expiriance meter fills effects[4].
        var effects = new ProgressStatusClickEffect[5];
        for (int i = 0; i < 4; i++)
        {
            // The meters sit at x = -2, -1, 0, 1, and the Expiriance meter at x = 2. Each name is
            // the prefix plus the loop index: for i = 2, MainPrefs.GAMEOBJECT_PROGRESS followed by
            // "2".
            progress[i] = Meter(MainPrefs.GAMEOBJECT_PROGRESS + i, -2 + i, 0.5f, hud, bar, out effects[i]).AddComponent<Progress>();
            progress[i].progressBar = bar;
        }
        var expiriance = Meter(MainPrefs.GAMEOBJECT_EXPIRIANCE, 2, 0.5f, hud, bar, out effects[4]).AddComponent<Expiriance>();
        expiriance.progressBar = bar;
        expiriance.form = forms;
        saver.progress = progress;
        saver.expiriance = expiriance;
        saver.mainBabay = mainBaby;

        // PROGRESS_SLEEP indexes the four-element progress array, so it has to fall between 0 and
        // 3.
        mainBaby.sleepProgress = progress[MainPrefs.PROGRESS_SLEEP];
        mainBaby.coverletHint = coverletHint;
        mainBaby.progressEffect = effects;
        mainBaby.expiriance = expiriance;
        mainBaby.clickEffect = clickPoint;
        mainBaby.connect = connect;
        mainBaby.click = Sound("click");
        // Sounds gives five clips named baby_0 to baby_4. Each LAN baby builds its own separate
        // set of the same names.
        mainBaby.babyClickAudio = Sounds("baby_", 5);

        // The forms, hidden by Forms at the start.
        var formsObj = Make(MainPrefs.GAMEOBJECT_FORM, 0, 200, 0);
        forms.forms = new GameObject[FormNames.Length];
        for (int i = 0; i < FormNames.Length; i++)
        {
            // All eight forms share the "form" texture. Each gets its own OK button at (0, -1), so
            // eight buttons carry the name BUTTON_FORM_OK.
            forms.forms[i] = Shape(FormNames[i], 0, 0, 0, formsObj, "form");
            Button(MainPrefs.BUTTON_FORM_OK, 0, -1, forms.forms[i]);
        }
        Button(MainPrefs.BUTTON_ABOUT_GAMES, -0.5f, 0, forms.forms[MainPrefs.FORM_ABOUT]);
        Button(MainPrefs.BUTTON_ABOUT_GOOGLE_PLUS, 0.5f, 0, forms.forms[MainPrefs.FORM_ABOUT]);
        Button(MainPrefs.BUTTON_RATE, 0, 0, forms.forms[MainPrefs.FORM_RATING]);
        expiriance.rewardText = new[] { Label("Reward_Text", 0, 0, 0, forms.forms[MainPrefs.FORM_LEVELUP]) };
        // The six game buttons are numbered from 1, not 0. With x = -1.5 + i × 0.5 they run from
        // -1.0 (i = 1) to 1.5 (i = 6).
        for (int i = 1; i <= 6; i++) Button(MainPrefs.BUTTON_GAMES + i, -1.5f + i * 0.5f, 0, forms.forms[MainPrefs.FORM_GAMES]);
        BuildShop(shop, main, forms.forms[MainPrefs.FORM_SHOP]);
        BuildDaily(daily, main, forms, forms.forms[MainPrefs.FORM_DAILY]);

        // The hint, the video reward and the loading screen.
        var hint = Shape("Hint", 0, 100.5f, -0.1f).AddComponent<Hint>();
        // A single Hint object, with these four textures, is handed to both the shop and the video
        // component.
        hint.hintType = new[] { new Texture("hint_money"), new Texture("hint_diaper"), new Texture("hint_milk"), new Texture("hint_no_video") };
        shop.hint = hint;
        var ads = Make(MainPrefs.GAMEOBJECT_ADS, 0, 100, 0);
        ads.AddComponent<AudioSource>();
        var vungle = ads.AddComponent<VungleAndroidVideo>();
        vungle.hint = hint;
        vungle.winSound = Sound("win");
        Shape("Video_Reward", 0, 0.5f, 0, ads, "coins").AddComponent<VideoReward>();
        // The lookup finds the shape made on the line above, so the label becomes its child.
        Label("Video_Reward_Text", 0, 0.5f, 0, GameObject.Find("Video_Reward"));
        main.loading = Shape(MainPrefs.GAMEOBJECT_LOADING, 0, 300, 0, null, "loading");

        // BuildLan runs last because LanBaby finds "Click_Point" by name, and that object is made
        // near the top of Build.
        BuildLan(main, invite, connect, shop, hud, forms.forms[MainPrefs.FORM_INVITE], baby, mainCamera);
    }

    /// <summary>
    /// The home baby and both LAN babies all use this method, so they share the same 15 clips of
    /// length 1. Each clip's name is also its key.
    /// </summary>
    static void BabyClips(Animation animation)
    {
        Clips(animation, 1, "Idle_0", "Idle_1", "Idle_2", "Idle_3", "Sleep_Phase_0", "Sleep_Phase_1", "Sleep_Phase_2",
            MainPrefs.ANIMATION_MOVEMENT, "Change_Diapers_Phase_0", "Change_Diapers_Phase_1", "Change_Diapers_Phase_2",
            "Walking_Phase_0", "Walking_Phase_1", "Walking_Phase_2", "Walking_Phase_3");
    }

    // Body, hair and eyes in MainPrefs.PART_* order.
    static GameObject[] BabyParts(GameObject baby, string suffix)
    {
        // Both eyes start with "eyes_0" and the hair with "hair_0". The suffix is the only thing
        // that separates one baby's parts from another's.
        return new[] { Shape("Body" + suffix, 0, 0.3f, 0, baby, "baby_body"), Shape("Hair" + suffix, 0, 0.5f, 0, baby, "hair_0"),
            Shape("Eye_Left" + suffix, -0.05f, 0.45f, 0.1f, baby, "eyes_0"), Shape("Eye_Right" + suffix, 0.05f, 0.45f, 0.1f, baby, "eyes_0") };
    }

    /// <summary>
    /// This is the HUD and form button. It is 0.3 × 0.3 with ClickEffectButtonAction. NetworkButton
    /// below has the same size but tags the button non-walkable and adds NetworkButton instead.
    /// </summary>
    static GameObject Button(string name, float x, float y, GameObject parent)
    {
        GameObject button = SceneKit.Button(name, x, y, 0, parent, 0.3f, 0.3f);
        button.AddComponent<ClickEffectButtonAction>();
        return button;
    }

    // A meter: its bar, its text (tapped to replay the status effect) and the text's four contours.
    static GameObject Meter(string name, float x, float y, GameObject hud, Texture[] bar, out ProgressStatusClickEffect effect)
    {
        // The bar sits at (x, y). Its text sits 0.3 below, is tagged non-walkable and carries the
        // solid collider and the click effect. The bar itself gets no collider.
        GameObject meter = Shape(name, x, y, 0, hud, bar[0].name);
        TextMesh text = Label(name + MainPrefs.GAMEOBJECT_PROGRESS_TEXT, x, y - 0.3f, 0, hud);
        text.gameObject.tag = MainPrefs.TAG_NON_WALKABLE;
        Box(text.gameObject, 0.3f, 0.2f, 0.1f);
        effect = text.gameObject.AddComponent<ProgressStatusClickEffect>();
        // The four contour labels copy the text's position but sit 0.01 further along z. Each is
        // named after the text plus CONTOUR plus its index 0–3.
        for (int i = 0; i < 4; i++) Label(text.name + MainPrefs.GAMEOBJECT_PROGRESS_TEXT_CONTOUR + i, x, y - 0.3f, 0.01f, hud);
        return meter;
    }

    static void BuildShop(Shoping shop, Main main, GameObject form)
    {
        // This fills the slot Build left null in main.moneyText, so Main gets both the HUD and
        // shop money labels.
        main.moneyText[1] = Label("Shop_Money_Text", 0, 1, 0, form);
        Button(MainPrefs.SHOP_ITEM_MILK, -0.5f, 0.6f, form);
        Button(MainPrefs.SHOP_ITEM_DIAPER, 0.5f, 0.6f, form);
        // Textures gives eyes_0 to eyes_2 and hair_0 to hair_1. These match the item counts below:
        // three eyes and two hair.
        shop.eyes = Textures("eyes_", 3);
        shop.hair = Textures("hair_", 2);
        shop.tickItemEyesBought = Items(MainPrefs.SHOP_ITEM_EYES, 3, 0.2f, form);
        shop.tickItemHairBought = Items(MainPrefs.SHOP_ITEM_HAIR, 2, -0.2f, form);
        shop.tickItemSkinBought = Items(MainPrefs.SHOP_ITEM_SKIN, 3, -0.6f, form);
        // All three ticks sit at the form's origin.
        shop.tickItemBought = new[] { Shape("Tick_Eyes", 0, 0, 0, form, "tick"), Shape("Tick_Hair", 0, 0, 0, form, "tick"), Shape("Tick_Skin", 0, 0, 0, form, "tick") };
        shop.buySound = Sound("buy");
    }

    static GameObject[] Items(string prefix, int count, float y, GameObject form)
    {
        var items = new GameObject[count];
        // Items sit 0.5 apart starting at x = -0.5. Three items land at -0.5, 0 and 0.5, named
        // prefix + "0", "1", "2".
        for (int i = 0; i < count; i++) items[i] = Button(prefix + i, -0.5f + i * 0.5f, y, form);
        return items;
    }

    static void BuildDaily(DailyReward daily, Main main, Forms forms, GameObject form)
    {
        daily.forms = forms;
        daily.main = main;
        daily.doubleCoinGameTexture = new[] { new Texture("game_penguin"), new Texture("game_pig"), new Texture("game_ping_pong") };
        daily.doubleCoinGame = Shape("Daily_Game", 0, 0.5f, 0, form);
        daily.dailyMoneyGift = new[] { Label("Daily_Gift_Text", 0, 0.2f, 0, form) };
        daily.dailyTimer = new[] { Label("Daily_Timer_Text", 0, -0.2f, 0, form) };
        // Each DailyReward text field is a one-element array holding a label on the daily form.
        daily.timeUntilEnd = new[] { Label("Until_End_Text", 0, -0.5f, 0, form) };
    }

    // The LAN objects: the two networked babies with their cameras and names, the invitation and
    // connection fields, and the disconnect form.
    static void BuildLan(Main main, Invite invite, Connect connect, Shoping shop, GameObject hud,
        GameObject inviteForm, GameObject baby, GameObject mainCamera)
    {
        invite.shop = shop;
        invite.privateAdress = new[] { Label("Private_Address_Text", 0, 0.8f, 0, inviteForm) };
        Button(MainPrefs.BUTTON_ENTER_ADRESS, 0, 0.4f, inviteForm);
        // The address label starts with the placeholder text "ex. 0.123".
        connect.adressText = new[] { Label("Address_Text", 0, 0.2f, 0, inviteForm, "ex. 0.123") };
        connect.connectButton = Button(MainPrefs.BUTTON_INVITE_OK, 0.5f, -0.5f, inviteForm);
        // The connect button and the error hint both start inactive. The error text is a child of
        // the hint at z -0.01.
        connect.connectButton.SetActive(false);
        connect.errorHint = Shape("Error_Hint", 0, 0.8f, -0.1f, hud, "hint_error");
        connect.errorHint.AddComponent<NetworkHint>();
        connect.errorText = Label("Error_Text", 0, 0, -0.01f, connect.errorHint);
        connect.errorHint.SetActive(false);

        var hostCamera = Make(MainPrefs.GAMEOBJECT_BABY_HOST_CAMERA, -3.1f, 3, 0.1f);
        var guestCamera = Make(MainPrefs.GAMEOBJECT_BABY_GUEST_CAMERA, -3.1f, 3, 0.1f);
        // The out arguments write each baby's parts and name label straight into Invite's fields.
        // Both cameras are passed in before View runs on them, but LanBaby only stores their
        // transforms.
        GameObject host = LanBaby(MainPrefs.GAMEOBJECT_BABY_HOST, -1, out invite.partsbabyHost, out invite.hostBabyName, hostCamera, guestCamera);
        GameObject guest = LanBaby(MainPrefs.GAMEOBJECT_BABY_GUEST, 1, out invite.partsbabyGuest, out invite.guestBabyName, hostCamera, guestCamera);
        // Each LAN camera follows both babies and starts inactive, like the babies themselves.
        foreach (var camera in new[] { hostCamera, guestCamera })
        {
            View(camera);
            var follow = camera.AddComponent<NetworkCameraMovement>();
            follow.babyHost = host;
            follow.babyGuest = guest;
            camera.SetActive(false);
        }
        // Each of these is a two-element pair: the baby first, then the camera that goes with it.
        invite.babyMain = new[] { baby, mainCamera };
        invite.babyHost = new[] { host, hostCamera };
        invite.babyGuest = new[] { guest, guestCamera };

        // Each player's camera carries its disconnect button and form.
        main.disconnectForms = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Index 0 is the host and 1 the guest. disconnectForms[i] is therefore the form
            // parented to that player's camera.
            GameObject camera = i == 0 ? hostCamera : guestCamera;
            NetworkButton(MainPrefs.BUTTON_DISCONNECT, 1, 1, camera);
            var disconnect = Shape("Form_Disconnect", 0, 0, 0.5f, camera, "form");
            NetworkButton(MainPrefs.BUTTON_DISCONNECT_OK, -0.3f, -0.3f, disconnect);
            NetworkButton(MainPrefs.BUTTON_DISCONNECT_CANCEL, 0.3f, -0.3f, disconnect);
            disconnect.SetActive(false);
            main.disconnectForms[i] = disconnect;
        }
    }

    /// <summary>
    /// LanBaby mirrors the home baby with a few differences. It adds a NetworkView and a
    /// BabyMovement instead of MainBaby. Its collider sits on a child named name + "_Body". The
    /// click effect is shared with the home baby through the lookup of "Click_Point".
    /// </summary>
    static GameObject LanBaby(string name, float x, out GameObject[] parts, out TextMesh nameText, GameObject hostCamera, GameObject guestCamera)
    {
        var lanBaby = Make(name, x, 0, 0);
        lanBaby.AddComponent<NavMeshAgent>().speed = 0.5f;
        BabyClips(lanBaby.AddComponent<Animation>());
        lanBaby.AddComponent<AudioSource>();
        lanBaby.AddComponent<NetworkView>();
        var movement = lanBaby.AddComponent<BabyMovement>();
        movement.babyObj = Make(name + "_Body", 0, 0, 0, lanBaby);
        Box(movement.babyObj, 0.4f, 0.6f, 0.4f);
        movement.shadow = Shape(name + "_Shadow", 0, 0.001f, 0, lanBaby, "shadow");
        movement.clickEffect = GameObject.Find("Click_Point").GetComponent<CirclePoint>();
        movement.babyClickAudio = Sounds("baby_", 5);
        // The suffix "_" + name keeps these parts' names distinct from the home baby's parts and
        // from the other LAN baby's.
        GameObject[] own = BabyParts(lanBaby, "_" + name);
        // Invite's order: hair, body, left eye, right eye.
        parts = new[] { own[MainPrefs.PART_HAIR], own[MainPrefs.PART_BODY], own[MainPrefs.PART_EYE_LEFT], own[MainPrefs.PART_EYE_RIGHT] };
        // Only the host's name gets "Host_Name_Text". Any other name gets "Guest_Name_Text". The
        // label floats 0.9 above the baby.
        nameText = Label(name == MainPrefs.GAMEOBJECT_BABY_HOST ? "Host_Name_Text" : "Guest_Name_Text", 0, 0.9f, 0, lanBaby);
        var facing = nameText.gameObject.AddComponent<NetworkBabyName>();
        facing.hostBabyCamera = hostCamera.transform;
        facing.guestBabyCamera = guestCamera.transform;
        // Each LAN baby starts inactive after it is fully built.
        lanBaby.SetActive(false);
        return lanBaby;
    }

    static void NetworkButton(string name, float x, float y, GameObject parent)
    {
        // Unlike Button above, this adds no ClickEffectButtonAction.
        GameObject button = SceneKit.Button(name, x, y, 0, parent, 0.3f, 0.3f);
        button.tag = MainPrefs.TAG_NON_WALKABLE;
        button.AddComponent<NetworkButton>();
    }
}
