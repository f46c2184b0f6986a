// The build list, each scene made in code from the game's classes with plain values, as the
// engine's scene files would hold them. Art is a blank placeholder texture.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Hands Engine one builder per scene name; each builder makes that scene's objects from nothing,
/// with the values a scene file would hold.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Given to LeaderBoardListener in Managers, and copied from there into MenuHighScores in the
    /// main menu.
    /// </summary>
    public const string AuthKey = "local-key";
    /// <summary>
    /// A scene's index in this array is its index everywhere else, so the per-scene arrays in Prefs
    /// and Managers (prices, locks, terrain materials, distance modifiers, unlock indices) have one
    /// entry per name, two here.
    /// </summary>
    public static readonly string[] SceneNames = { "Hills", "Desert" };

    /// <summary>
    /// Last row used on each screen by Control; Prefs clears it at the start of every scene build,
    /// so transforms from an earlier scene are not kept as keys.
    /// </summary>
    static readonly Dictionary<Transform, int> rows = new Dictionary<Transform, int>();
    /// <summary>
    /// A second Register call returns early, so no scene is registered twice.
    /// </summary>
    static bool registered;

    /// <summary>
    /// The setting LEADERBOARD_URL; the start's own leaderboard when unset.
    /// </summary>
    static string LeaderboardUrl
    {
        // Only an unset variable falls back to the local address; a variable set to an empty
        // string is used as it stands, since ?? reacts to null only.
        get { return Environment.GetEnvironmentVariable("LEADERBOARD_URL") ?? "http://127.0.0.1:5080/api.php"; }
    }

    public static void Register()
    {
        if (registered)
            return;
        registered = true;
        // The splash holds nothing but a SplashLoading that opens 2_menu after its default
        // two-second delay.
        Engine.Register("0_splash", () => Make("Splash").AddComponent<SplashLoading>().SceneToLoad = "2_menu");
        Engine.Register("2_menu", MainMenu);
        Engine.Register("1_loading", Loading);
        for (int i = 0; i < SceneNames.Length; i++)
        {
            // The copy gives each lambda its own index; capturing i would give every builder the
            // loop's final value, 2, which is past the end of SceneNames.
            int sceneIndex = i;
            Engine.Register(SceneNames[i], () => Game(sceneIndex));
        }
    }

    /// <summary>
    /// A null parent puts the object at the scene root; the position is set after parenting and is
    /// a world position, so a child is not offset by its parent.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, Vector3 position = default(Vector3))
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.position = position;
        return o;
    }

    /// <summary>
    /// A blank 1x1 texture; its name is the only thing that tells one piece of art from another.
    /// </summary>
    static Texture2D Art(string name)
    {
        return new Texture2D(1, 1) { name = name };
    }

    /// <summary>
    /// A control on the screen's next row, or beside the last one when column is above 0.
    /// </summary>
    static T Control<T>(Transform screen, string name, string text = null, int column = 0, int columns = 1) where T : MenuControl
    {
        // Column 0 starts a new row: the first control of a screen gets row 0 and each later
        // column-0 control the next row, while higher columns reuse the current row. The first
        // control of a screen must therefore have column 0, or rows[screen] has no entry on the
        // next lines.
        if (column == 0)
            rows[screen] = rows.TryGetValue(screen, out int row) ? row + 1 : 0;
        T control = Make(name, screen).AddComponent<T>();
        float width = 1800f / columns;
        // Columns split 1800 design pixels, with 60 pixels of margin on each side at 1920 wide;
        // for example column 1 of 2 on row 3 gives x 960, y 280, width 880 and height 70, and rows
        // 80 apart leave 10 pixels between them.
        control.Position = new Rect(60 + width * column, 40 + 80 * rows[screen], width - 20, 70);
        // Only buttons and labels take the text; for other controls it is dropped, and a null text
        // stays null until the control sets its own.
        if (control is MenuButton button)
            button.Text = text;
        if (control is MenuText label)
            label.Text = text;
        return control;
    }

    /// <summary>
    /// For components such as MinuteCounter and PickupText that write their text through the
    /// MenuText on their own object.
    /// </summary>
    static T Label<T>(Transform screen, string name, string text = null, int column = 0, int columns = 1) where T : Component
    {
        return Control<MenuText>(screen, name, text, column, columns).gameObject.AddComponent<T>();
    }

    static T Button<T>(Transform screen, string name, string text, string menuName) where T : MenuButton
    {
        T button = Control<T>(screen, name, text);
        // MenuName is not a MenuButton member, so it is set by reflection on the concrete type; T
        // needs a public field of that name, inherited or its own, or GetField returns null and
        // SetValue throws.
        typeof(T).GetField("MenuName").SetValue(button, menuName);
        return button;
    }

    /// <summary>
    /// Starts every scene that has managers: clears the row counts and makes the Managers object
    /// with the upgrade shop and the ShopPrefsManager that reads it.
    /// </summary>
    static ShopPrefsManager Prefs()
    {
        rows.Clear();
        GameObject managers = Make("Managers");
        // Six upgrade types, in the order UpgradeBuyButton.UpgradeIndex uses; each gets the levels
        // 0, step and twice the step, so Engine has 0, 0.5 and 1.0, and HasNextLevel allows
        // purchases from levels 0 and 1 only before the button shows max.
        string[] upgradeNames = { "Balance", "Flip power", "Engine", "Grip", "Suspension", "Gas tank" };
        float[] steps = { 0.1f, 0.5f, 0.5f, 0.2f, 0.3f, 2.7f };
        UpgradeShop shop = managers.AddComponent<UpgradeShop>();
        // Two cars, each with its own new set of six UpgData entries, since the inner Select runs
        // once per car.
        shop.carShopData = Enumerable.Range(0, 2).Select(car => new CarUpgradeData
        {
            CarData = upgradeNames.Select((name, i) => new UpgData { upgradeName = name, upgradeValues = new[] { 0, steps[i], 2 * steps[i] }, upgradeCosts = new[] { 100, 150, 200 } }).ToArray()
        }).ToArray();
        // Indexed by car (two entries) and, for the distance modifiers, by scene in SceneNames
        // order.
        shop.carUpgradeModifiers = new[] { 1f, 1f };
        shop.carUpgradePriceModifiers = new[] { 1f, 1.25f };
        shop.sceneDistanceModifiers = new[] { 1f, 1.5f };

        ShopPrefsManager prefs = managers.AddComponent<ShopPrefsManager>();
        prefs.masterDataPrefix = "cargame";
        prefs.shopData = shop;
        return prefs;
    }

    /// <summary>
    /// The managers that the menu and every game scene need.
    /// </summary>
    static GameObject Managers()
    {
        // Builds on Prefs' object, so all managers share one GameObject named Managers and the row
        // counts are reset here.
        GameObject managers = Prefs().gameObject;

        AchievementManager achievements = managers.AddComponent<AchievementManager>();
        // Five distances beside five rewards, and one unlock index for each scene name.
        achievements.sceneDistances = new[] { 50f, 100f, 200f, 400f, 800f };
        achievements.sceneDistanceRewards = new[] { 100, 200, 300, 400, 500 };
        achievements.sceneDistanceUnlockIndex = new[] { 1, 0 };
        achievements.bonusDistances = new[] { 30f, 150f, 300f };
        achievements.bonusLifetimePoints = new[] { 1000, 100, 10 };
        achievements.achievementIconDistance = Art("distance");

        SceneShopManager scenes = managers.AddComponent<SceneShopManager>();
        scenes.sceneNames = SceneNames;
        // Hills is free and open; Desert costs 200 and starts locked, so SceneSelectButton shows
        // its price until it is bought.
        scenes.scenePrices = new[] { 0, 200 };
        scenes.sceneLocks = new[] { false, true };
        scenes.sceneTerrainMaterials = new[] { new PhysicMaterial(), new PhysicMaterial() };

        LeaderBoardListener board = managers.AddComponent<LeaderBoardListener>();
        board.gameHash = "cargame";
        board.authKey = AuthKey;
        board.resultLimit = 3;
        board.apiURL = LeaderboardUrl;
        // Empty here; MainMenu fills the rows on its Highscores screen, while a game scene keeps
        // this empty array.
        board.LeaderBoardGuiElements = new LeaderBoardListener.LeaderBoardGuiElement[0];

        SoundManager sound = managers.AddComponent<SoundManager>();
        // Each sound gets its own child AudioSource, with no clip set here.
        sound.CoinSound = Make("CoinSound", managers.transform).AddComponent<AudioSource>();
        sound.WooshSound = Make("WooshSound", managers.transform).AddComponent<AudioSource>();
        return managers;
    }

    /// <summary>
    /// The loading scene needs only the prefs manager, which holds the chosen scene name, and a
    /// SplashLoading with a one-second delay; SceneToLoad is left unset here, and the
    /// SceneLoadOverride beside it supplies it.
    /// </summary>
    static void Loading()
    {
        Prefs();
        GameObject loading = Make("Loading");
        loading.AddComponent<SplashLoading>().Delay = 1;
        loading.AddComponent<SceneLoadOverride>();
    }

    static void MainMenu()
    {
        // Its server settings are copied into MenuHighScores below, and its row elements are built
        // on the Highscores screen.
        LeaderBoardListener board = Managers().GetComponent<LeaderBoardListener>();
        GameObject music = Make("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicManager>().Volume = 0.5f;
        // Tagged MainCamera so that Camera.main finds it.
        Make("MainCamera").AddComponent<Camera>().gameObject.tag = "MainCamera";
        GameObject[] cars = { Make("ShowCar0"), Make("ShowCar1", null, new Vector3(10, 0, 0)) };
        GameObject carCamera = Make("CarCamera", null, new Vector3(0, 5, -10));
        // Starts disabled; InfiniteManagerMenu gets it along with the two show cars placed 10
        // units apart.
        carCamera.AddComponent<Camera>().enabled = false;
        carCamera.AddComponent<SmoothLookAt>();
        carCamera.AddComponent<CarSelectCamera>();

        GameObject menu = Make("Menu");
        // Menu.Start opens its first child, so Main is made first and the other screens follow,
        // unless the main menu override opens SelectCar instead.
        menu.AddComponent<Menu>();
        ImageChanger changer = menu.AddComponent<ImageChanger>();
        changer.textures = new[] { Art("game1"), Art("game2") };
        MenuHighScores top = menu.AddComponent<MenuHighScores>();
        top.gameHash = board.gameHash;
        top.authKey = board.authKey;
        // A separate top-10 list using the same server settings as the three-row leaderboard.
        top.resultLimit = 10;
        top.apiURL = board.apiURL;

        Transform main = Make("Main", menu.transform).transform;
        Control<MenuTexture>(main, "Logo").Texture = Art("logo");
        // The greeting starts with empty text and opens the Player screen, where the name is
        // typed.
        Button<MenuActivationButton>(main, "Greeting", "", "Player").gameObject.AddComponent<MainMenuPlayerName>();
        Button<MenuPlayButton>(main, "Play", "Play", "SelectCar");
        Button<MenuActivationButton>(main, "AchievementsButton", "Achievements", "Achievements");
        // Button<> requires a public MenuName, so AchievementNotification must have one as well.
        Button<AchievementNotification>(main, "AchievementNotification", "New achievements!", "Achievements");
        Button<MenuActivationButton>(main, "HighscoresButton", "Highscores", "Highscores");
        WatchVideo video = Control<WatchVideo>(main, "WatchVideo", "Watch a video: +$100");
        video.ZoneId = "rewardedVideo";
        video.AddedCash = 100;
        Control<PlayerCashInfo>(main, "Cash");
        // Caption and value share a row: column 0 starts it and column 1 of 2 reuses it.
        Control<MenuText>(main, "TotalCaption", "Total score:", 0, 2);
        Label<PlayerTotalScore>(main, "TotalScore", "", 1, 2);
        Control<MenuClearData>(main, "ClearData", "Clear data");
        for (int i = 0; i < 2; i++)
            Control<MoreGamesImageMenu>(main, "MoreGames" + i, "More games", i, 2).Url = "https://games.example/" + i;

        Transform player = Make("Player", menu.transform).transform;
        Control<MenuText>(player, "NameLabel", "Your name:");
        MenuInputButton field = Control<MenuInputButton>(player, "NameField");
        field.Text = "";
        // The OK button is given the field's object as inputField, and the field starts with empty
        // text.
        Control<MenuSubmitInputButton>(player, "Submit", "OK").inputField = field.gameObject;

        Transform select = Make("SelectCar", menu.transform).transform;
        // CarShop is made outside the Menu, so Menu.Activate, which only walks the Menu's own
        // children, never treats it as a screen.
        InfiniteManagerMenu shop = Make("CarShop").AddComponent<InfiniteManagerMenu>();
        shop.menuPrefab = menu;
        shop.carCamera = carCamera;
        shop.availableCars = cars;
        shop.carNames = new[] { "Jeep", "Truck" };
        shop.carDescriptions = new[] { "Light and quick.", "Heavy, climbs anything." };
        shop.carPrices = new[] { 0, 300 };
        // Arrays in the order of cars: the Jeep is free and unlocked, and the Truck costs 300 and
        // is locked, so CarSelectButton buys it only with at least 300 cash.
        shop.carLocks = new[] { false, true };
        shop.carNameMenuElement = Control<MenuText>(select, "CarName").gameObject;
        shop.carDescMenuElement = Control<MenuText>(select, "CarDescription").gameObject;
        shop.carPriceMenuElement = Control<MenuText>(select, "CarPrice").gameObject;
        Control<CarCameraPlaceholder>(select, "CarCameraPlaceholder");
        // Previous and next share one row, with previous on the left.
        Control<CarSwitchButton>(select, "PrevCar", "Previous car", 0, 2).direction = "Prev";
        Control<CarSwitchButton>(select, "NextCar", "Next car", 1, 2).direction = "Next";
        // CarSelectButton stores the shown car's index before opening Upgrades, and the upgrade
        // buttons read that index.
        Button<CarSelectButton>(select, "ChooseCar", "Select", "Upgrades");
        Control<PlayerCashInfo>(select, "Cash");

        Transform upgrades = Make("Upgrades", menu.transform).transform;
        for (int i = 0; i < 6; i++)
            Control<UpgradeBuyButton>(upgrades, "Upgrade" + i, null, i % 2, 2).UpgradeIndex = i;
        Control<PlayerCashInfo>(upgrades, "Cash");
        Button<MenuActivationButton>(upgrades, "Continue", "Continue", "Scenes");

        Transform scenes = Make("Scenes", menu.transform).transform;
        for (int i = 0; i < SceneNames.Length; i++)
            Control<SceneSelectButton>(scenes, "Scene" + i).SceneIndex = i;
        Label<MenuDistanceSnippet>(scenes, "LastScene", "Last scene played.");
        Label<MenuDistanceUnlockInfo>(scenes, "NextScene", "");
        Control<PlayerCashInfo>(scenes, "Cash");
        Button<MenuActivationButton>(scenes, "Back", "Back", "Main");

        Transform achievements = Make("Achievements", menu.transform).transform;
        var shown = new[] { ("Back flips:", MenuAchievementInfo.Achievement.BackFlip), ("Front flips:", MenuAchievementInfo.Achievement.FrontFlip), ("Lifetime score:", MenuAchievementInfo.Achievement.AllTimeScore), ("Best distance:", MenuAchievementInfo.Achievement.Distance), ("Best run:", MenuAchievementInfo.Achievement.OneTimeBestScore) };
        // Each label is named after its achievement kind and starts with the caption paired with
        // it.
        foreach (var (text, kind) in shown)
            Label<MenuAchievementInfo>(achievements, kind.ToString(), text).selectedAchievement = kind;
        MainMenuScreenAchievementManager flips = achievements.gameObject.AddComponent<MainMenuScreenAchievementManager>();
        flips.achievementNames = new[] { "Back flips", "Front flips" };
        // Two flip counters, both starting at zero.
        flips.achievementValues = new int[2];
        Button<MenuActivationButton>(achievements, "Back", "Back", "Main");

        Transform highscores = Make("Highscores", menu.transform).transform;
        // Position, name and score share a row for each of resultLimit (3) results; ToArray builds
        // the rows here, in order, so each column-0 control starts the next row.
        board.LeaderBoardGuiElements = Enumerable.Range(0, board.resultLimit).Select(i => new LeaderBoardListener.LeaderBoardGuiElement
        {
            Position = Control<MenuText>(highscores, "Position" + i, "", 0, 3),
            Name = Control<MenuText>(highscores, "Name" + i, "", 1, 3),
            Score = Control<MenuText>(highscores, "Score" + i, "", 2, 3)
        }).ToArray();
        board.prevButton = Control<PrevNextButton>(highscores, "PrevPage", "Previous", 0, 2);
        board.nextButton = Control<PrevNextButton>(highscores, "NextPage", "Next", 1, 2);
        ((PrevNextButton)board.prevButton).direction = "prev";
        ((PrevNextButton)board.nextButton).direction = "next";
        // Placed below the two page buttons.
        Control<MenuHighScoreButton>(highscores, "TopScores", "Log top 10");
        Button<MenuActivationButton>(highscores, "Back", "Back", "Main");
    }

    /// <summary>
    /// A prefab: kept under an inactive parent, so only its copies take part.
    /// </summary>
    static GameObject Prefab(Transform prefabs, string name, float size)
    {
        GameObject prefab = Make(name, prefabs);
        Collider collider = prefab.AddComponent<Collider>();
        collider.isTrigger = true;
        collider.size = Vector3.one * size;
        // Level.Load removes every TalreliaMapEditorPiece it finds; FindObjectsOfType skips
        // inactive objects, so this prefab survives and only its placed copies are removed.
        prefab.AddComponent<TalreliaMapEditorPiece>();
        return prefab;
    }

    static GameObject Pickup(Transform prefabs, string name, GameObject effect, Action<CollectObject> settings)
    {
        GameObject pickup = Prefab(prefabs, name, 1);
        CollectObject collect = pickup.AddComponent<CollectObject>();
        collect.CollectEffectPrefab = effect;
        // Runs after CollectEffectPrefab is set, so each pickup kind can change its own values.
        settings(collect);
        pickup.AddComponent<RotateObject>();
        return pickup;
    }

    static GameObject Car(int index)
    {
        GameObject car = Make("Car" + index, null, new Vector3(-30, 0, 20 + 10 * index));
        car.tag = "Player";
        // Turned 90 degrees about y, so the car's forward, which Commands.Drive pushes along,
        // points along +x.
        car.transform.rotation = Quaternion.Euler(0, 90, 0);
        car.AddComponent<Rigidbody>();
        car.AddComponent<Collider>().size = new Vector3(2, 1, 1);
        Player player = car.AddComponent<Player>();
        // The tank and the current gas both start at 50.
        player.playerGas = player.currentPlayerGas = 50;
        car.AddComponent<ScoreSystem>();
        car.AddComponent<FlipControl>().flipPower = new Vector3(1, 0, 0);
        Make("Motor", car.transform).AddComponent<GasMotor>().power = 1;
        VehicleParent vehicle = car.AddComponent<VehicleParent>();
        vehicle.centerOfMassOffset = new Vector3(0.5f, -0.3f, 0);
        // Four wheels as child objects, each given a Suspension.
        vehicle.wheels = Enumerable.Range(0, 4).Select(i => Make("Wheel" + i, car.transform).AddComponent<Wheel>()).ToArray();
        foreach (Wheel wheel in vehicle.wheels)
            wheel.gameObject.AddComponent<Suspension>().springDampening = 1;
        return car;
    }

    static void Game(int sceneIndex)
    {
        Transform prefabs = Make("Prefabs").transform;
        // Everything under Prefabs is inactive: the collect effect, the end collider and the map
        // pieces exist only as templates.
        prefabs.gameObject.SetActive(false);
        GameObject effect = Make("CollectEffect", prefabs);
        effect.AddComponent<ParticleSystem>();
        effect.AddComponent<CFX_ShurikenThreadFix>();
        effect.AddComponent<CFX_AutoDestructShuriken>();
        GameObject endCollider = Make("EndCollider", prefabs);
        endCollider.AddComponent<Collider>().size = new Vector3(1, 10, 10);

        TalreliaLevelEditorData data = ScriptableObject.CreateInstance<TalreliaLevelEditorData>();
        data.MapPrefabs.Add(Pickup(prefabs, "Coin", effect, c => { }));
        // One assignment chain sets all three: collectValue = 20 yields 20 > 0, which is true, so
        // both collectForHealth and overrideLevelSettings become true; the Coin lambda changes
        // nothing and keeps its defaults.
        data.MapPrefabs.Add(Pickup(prefabs, "Health", effect, c => c.overrideLevelSettings = c.collectForHealth = (c.collectValue = 20) > 0));
        data.MapPrefabs.Add(Pickup(prefabs, "Time", effect, c => c.overrideLevelSettings = c.collectForTime = (c.collectValue = 15) > 0));
        data.MapPrefabs.Add(Pickup(prefabs, "Gas", effect, c => c.overrideLevelSettings = c.collectForGas = (c.collectValue = 10) > 0));
        GameObject boost = Prefab(prefabs, "Boost", 2);
        boost.AddComponent<AudioSource>();
        boost.AddComponent<Boost>().Force = 20;
        data.MapPrefabs.Add(boost);
        // CreateNewLevel adds Levels[0], which the next lines fill, with 20 as its MinScoreToPass.
        data.CreateNewLevel();
        data.Levels[0].MinScoreToPass = 20;
        // Each name must match a prefab name, or Level.Load finds no prefab to copy. Five of the
        // six pieces carry a CollectObject (Boost does not), and P_Levels counts those as coins.
        foreach (var (name, x) in new[] { ("Coin", 10), ("Health", 20), ("Boost", 25), ("Time", 30), ("Gas", 40), ("Coin", 110) })
            data.Levels[0].Pieces.Add(new TalreliaLevelEditorPieceCache { Name = name, LocalPos = new Vector3(x, 0, 0), LocalEuler = Vector3.zero, LocalScale = Vector3.one });

        GameObject[] cars = { Car(0), Car(1) };
        GameObject start = Make("Start");
        // Faces +x like the cars and becomes P_Levels' startingPosition.
        start.transform.rotation = Quaternion.Euler(0, 90, 0);
        GameObject mainCamera = Make("MainCamera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        Follow follow = mainCamera.AddComponent<Follow>();
        follow.yoffset = 3;
        // The camera keeps 3 units above and 10 behind its target.
        follow.zoffset = -10;
        GameObject vehicleCamera = Make("VehicleCamera");
        vehicleCamera.AddComponent<Camera>();
        // Starts inactive; both P_Levels and VehicleSelection get it.
        vehicleCamera.SetActive(false);

        GameObject level = Make("Level");
        P_Levels levels = level.AddComponent<P_Levels>();
        levels.startingPosition = start.transform;
        levels.mainCamera = mainCamera;
        levels.vehicleSelectionCamera = vehicleCamera;
        levels.levels = data;
        GameManager game = level.AddComponent<GameManager>();
        game.collectForScore = true;
        // Level-wide collect settings; collectValue is also what MinuteCounter.AddCollectableTime
        // adds, 10 seconds.
        game.collectValue = 10;
        level.AddComponent<InputManager>();
        VehicleSelection selection = level.AddComponent<VehicleSelection>();
        selection.vehicleSelectionCam = vehicleCamera;
        // One camera point 2 units up and 8 back from each car, in the same order as
        // PlayableVehicles.
        selection.camPositions = cars.Select(c => Make("CamPosition" + c.name, null, c.transform.position + new Vector3(0, 2, -8)).transform).ToArray();
        selection.PlayableVehicles = cars;
        selection.camMoveSpeed = 1;
        selection.GuiButtons = new GameObject[0];
        level.AddComponent<ReferenceManager>();
        UpgradeManager upgrades = level.AddComponent<UpgradeManager>();
        upgrades.gameAutoStart = true;
        // Managers is built only here, so its Prefs call resets the row counts before the HUD
        // controls are made.
        upgrades.shopData = Managers();
        Make("EndOfScreen").AddComponent<EndOfScreen>().endOfScreenCollider = endCollider;
        Make("Background").AddComponent<Renderer>().gameObject.AddComponent<BgScroller>().slowfactor = 10;
        Make("Sky").AddComponent<Renderer>().gameObject.AddComponent<BackgroundScroller>();
        GameObject terrain = Make("Terrain");
        terrain.AddComponent<TerrainDisplayer>().Rules.Add(new Endless2DTerrain.TerrainRule { MinimumKeyVertexHeight = 0.1f, MaximumKeyVertexHeight = 0.5f, MinimumKeyVertexSpacing = 5, MaximumKeyVertexSpacing = 10 });
        terrain.AddComponent<TerrainDifficultyIncreaser>();

        GameObject menu = Make("Menu");
        menu.AddComponent<Menu>();
        // HUD is the first child, so Menu.Start opens it, and GameManager.StartGame activates it
        // again by name.
        Transform hud = Make("HUD", menu.transform).transform;
        Label<DistanceMeterHUD>(hud, "DistanceMeter");
        Label<AchievementBonusHUD>(hud, "AchievementIcons");
        Label<FlipInfoText>(hud, "FlipInfo");
        Label<GasInfoText>(hud, "GasInfo");
        Label<PenaltyText>(hud, "Penalty", "Penalty!");
        Label<PickupText>(hud, "PickupInfo");
        // Level number, gas per second and timer share one row in thirds.
        levels.levelLabel = Control<MenuText>(hud, "LevelLabel", "", 0, 3);
        game.gasPerSecondLabel = Control<MenuText>(hud, "GasPerSecond", "", 1, 3);
        Label<MinuteCounter>(hud, "Timer", "", 2, 3);
        // Opens Pause and sets timeScale to 0; the Pause screen's buttons are left to restart
        // time.
        Button<PauseButton>(hud, "PauseButton", "Pause", "Pause");
        PauseGame howTo = Make("HowTo", hud).AddComponent<PauseGame>();
        howTo.target1 = Control<MenuText>(hud, "HowToText", "How to play: gas to drive, collect every pickup.").gameObject;
        MenuQuickClose close = Control<MenuQuickClose>(hud, "Close", "Close", 0, 2);
        MenuQuickClosePermanent never = Control<MenuQuickClosePermanent>(hud, "CloseForGood", "Don't show again", 1, 2);
        howTo.target2 = close.gameObject;
        howTo.target3 = never.gameObject;
        // Both close buttons close the how-to text and know each other and the HowTo object, which
        // holds all three targets.
        close.targetWindow = never.targetWindow = howTo.target1;
        close.other = never.gameObject;
        never.other = close.gameObject;
        close.howTo = never.howTo = howTo.gameObject;
        // The pedals are made with Make, not Control, so they take no row and get explicit rects.
        Pedala[] pedals = { Make("PedalaGas", hud).AddComponent<PedalaGas>(), Make("PedalaRikverc", hud).AddComponent<PedalaRikverc>(), Make("ControlCursorLeft", hud).AddComponent<ControlCursorLeft>(), Make("ControlCursorRight", hud).AddComponent<ControlCursorRight>() };
        for (int i = 0; i < pedals.Length; i++)
            pedals[i].Position = new Rect(i == 0 ? 1700 : 40 + 200 * i, 800, 180, 250);

        Transform pause = Make("Pause", menu.transform).transform;
        Control<PauseBackButton>(pause, "Back", "Back to the game");
        Control<PauseExitToMenuButton>(pause, "ExitToMenu", "Exit to menu");

        Transform finished = Make("GameFinished", menu.transform).transform;
        Control<MenuText>(finished, "ScoreCaption", "Round score:", 0, 2);
        // GameManager.OnWin refreshes each of these four score labels after it opens this screen,
        // and a missing one is skipped there.
        Label<ScoreScreen>(finished, "Score", "", 1, 2);
        Control<MenuText>(finished, "FinalCaption", "Final score:", 0, 2);
        Label<FinalScoreScreen>(finished, "FinalScore", "", 1, 2);
        Control<MenuText>(finished, "GuestCaption", "Guest score:", 0, 2);
        Label<GuestScoreScreen>(finished, "GuestScore", "", 1, 2);
        Control<MenuText>(finished, "PortalCaption", "Portal score:", 0, 2);
        Label<IdNetScoreScreen>(finished, "PortalScore", "", 1, 2).descriptionLabel = Control<MenuText>(finished, "PortalText", "");
        // Continue returns to the main menu scene by name.
        Control<GameFinishedContinueButton>(finished, "Continue", "Continue").sceneToLoad = "2_menu";
        Control<MenuSceneRestart>(finished, "Restart", "Restart");

        // Last child of the Menu; its only control is the heading.
        Control<MenuText>(Make("VehicleSelection", menu.transform).transform, "Choose", "Choose your car");
    }
}
