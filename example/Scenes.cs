/*
 * Register maps every scene name to a builder, and each builder makes root objects with Node,
 * attaches the game's components and fills their fields by hand, wiring buttons and sliders to the
 * methods they call. The helpers nest: Add and Label put one component on a fresh named child,
 * Click pairs an Image with a listening Button, and Scroll and Panel make the Grid and Gems
 * children that Find later hands to the list scripts. The names given here are the paths Program's
 * commands use, such as MainCanvas/MainMenuPanel/Play. Objects made inactive start hidden from the
 * frame loop and from those commands.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TDTK;

/// <summary>
/// Builds each scene of the game in code, with the objects and fields its scripts use, as the engine
/// would load them from the scene files. Prefabs lie under an inactive holder, so they don't run.
/// </summary>
public static class Scenes
{
    public const string Intro = "Intro";

    public static void Register()
    {
        Engine.AddScene(Intro, () => Node("Intro", null).AddComponent<playMovie>());
        Engine.AddScene("Loading", BuildLoading);
        Engine.AddScene("MainMenu", BuildMainMenu);
        // Thirty level scenes share one builder. Their names must match the SceneName values the
        // level lists get in BuildMainMenu, so both loops must keep the same count.
        for (int i = 1; i <= 15; i++)
        {
            Engine.AddScene("Level" + i, BuildLevel);
            Engine.AddScene("Level" + i + "_HARD", BuildLevel);
        }
        Engine.AddScene("Infinite1", BuildLevel);
        Engine.AddScene("RewardScene", BuildReward);
        // Plain stand-ins for the plug-in's sign-in and billing example scenes.
        Engine.AddScene("PlayServiceExample", () => Label("PlayServiceExample", null, "Sign-in stand-in: no sign-in service here"));
        Engine.AddScene("BillingImplementationExample", () => Label("BillingImplementationExample", null, "Billing stand-in: no store here"));
    }

    static GameObject Node(string name, GameObject parent, bool active = true)
    {
        GameObject g = new GameObject(name);
        // A null parent leaves the object at the top level. The active flag is set after
        // parenting, and an inactive object keeps itself and all its children out of
        // Engine.Active.
        if (parent)
            g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        // Each component gets its own child object, so its name is the last part of its path.
        return Node(name, parent).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent, string text)
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static void Labels(GameObject parent, params string[] names)
    {
        foreach (string name in names)
            Label(name, parent, name);
    }

    static Button Click(string name, GameObject parent, UnityAction onClick)
    {
        // The Image sits beside the Button on one object; the name is the last part of the path
        // that Program's click command takes.
        GameObject g = Node(name, parent);
        g.AddComponent<Image>();
        Button button = g.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static Sprite Picture(string name)
    {
        // A sprite with only a name, which Program's State prints for an Image showing it.
        return new Sprite { name = name };
    }

    // A scroll list with the Grid that items are made under.
    static GameObject Scroll(string name, GameObject parent, bool active = true)
    {
        GameObject scroll = Node(name, parent, active);
        Node("Grid", scroll);
        return scroll;
    }

    // A canvas with a Gems label, as the level lists and shops use them.
    static GameObject Panel(string name)
    {
        // Inactive at the top level, with its Grid directly under it, so the lists are handed
        // LevelSelectCanvas/Grid and LevelSelectCanvas/Gems.
        GameObject panel = Scroll(name, null, false);
        Label("Gems", panel, "");
        return panel;
    }

    static Transform Find(GameObject g, string name)
    {
        // Includes inactive descendants, which the panels built inactive need; no match throws.
        return g.GetComponentsInChildren<Transform>(true).First(t => t.name == name);
    }

    static void BuildLoading()
    {
        GameObject g = Node("Loading", null);
        Loading loading = g.AddComponent<Loading>();
        g.AddComponent<AndroidGoogleAdsForestTD>();
        loading.missionLoadingProgressBar = Add<Slider>("Progress", g);
        loading.Percent = Label("Percent", g, "0%");
    }

    static void BuildReward()
    {
        // The reward label is a second root, not a child of Reward, and is handed to rewardScene
        // by reference.
        Node("Reward", null).AddComponent<rewardScene>().txtReward = Label("RewardText", null, "You earned gems!");
    }

    static void BuildMainMenu()
    {
        GameObject prefabs = Node("Prefabs", null, false);
        GameObject music = Node("MainMenuMusic", prefabs);
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicManager>();

        GameObject levelButton = Node("LevelButton", prefabs);
        levelButton.AddComponent<Image>();
        Add<Image>("Star1", levelButton);
        Add<Image>("Star2", levelButton);
        Add<Image>("Star3", levelButton);
        Label("Number", levelButton, "");

        GameObject powerItem = Node("PowerItem", prefabs);
        powerItem.AddComponent<Image>();
        Add<Image>("Picture", powerItem);
        Add<Image>("PriceBanner", powerItem);
        Labels(powerItem, "Name", "Description", "Price");

        GameObject towerItem = Node("TowerItem", prefabs);
        towerItem.AddComponent<Image>();
        Add<Image>("Picture", towerItem);
        Labels(towerItem, "Price", "Name", "Description");
        // maxValue 5 here; the minimum is left at the Slider's default.
        Add<Slider>("Level", towerItem).maxValue = 5;
        Add<Button>("Buy", towerItem);

        GameObject creepRow = Node("CreepRow", prefabs);
        creepRow.AddComponent<Image>();
        Add<Image>("Frame", creepRow);
        Add<Image>("Picture", creepRow);
        Labels(creepRow, "Name", "Description", "Cost", "Info2", "Info3", "Speed", "Info4");

        GameObject towerRow = Node("TowerRow", prefabs);
        towerRow.AddComponent<Image>();
        Add<Image>("Frame", towerRow);
        Add<Image>("Picture", towerRow);
        Labels(towerRow, "Name", "Info", "Cost", "Info2", "Info3", "Upgrades", "Cost2", "Cost3", "Lvl1", "Lvl2", "Lvl3", "Dmg1", "Dmg2", "Dmg3");

        GameObject castle = Node("Castle", null);
        GameObject camera = Node("MainCamera", null);
        // Sits above and behind the castle, whose position is left at its default, and
        // CameraRotateAround gets the castle as its target.
        camera.transform.position = new Vector3(0, 5, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraRotateAround>().target = castle.transform;
        Animator fly = camera.AddComponent<Animator>();
        fly.behaviours.Add(new MainMenuCamera_Behaviour());
        fly.Play("Fly");

        GameObject appObject = Node("ApplicationManager", null);
        ApplicationManager app = appObject.AddComponent<ApplicationManager>();
        // This one AudioSource and clip are handed to the level lists and shops below, so every
        // button sound plays through the ApplicationManager's source.
        app.audio = appObject.AddComponent<AudioSource>();
        app.buttonSound = new AudioClip { name = "ButtonSound" };
        app.menuMusicPrefab = music.transform;

        GameObject main = Node("MainCanvas", null);
        app.MainCanvas = main.transform;
        app.MainMenuPanel = Node("MainMenuPanel", main);
        app.MainMenuPanel.AddComponent<Animator>();
        // Each listener is an ApplicationManager method, so 'click MainCanvas/MainMenuPanel/Play'
        // runs gameModesSelection.
        Click("Play", app.MainMenuPanel, app.gameModesSelection);
        Click("Shop", app.MainMenuPanel, app.ShowShop);
        Click("Info", app.MainMenuPanel, app.infoCanvasShow);
        Click("Settings", app.MainMenuPanel, app.settingsPanelShow);
        Click("Promo", app.MainMenuPanel, app.unlockPromo);
        Click("RateUs", app.MainMenuPanel, app.rateUs);
        Click("FreeGems", app.MainMenuPanel, app.rewardedVideoShow);
        Click("Quit", app.MainMenuPanel, app.Quit);

        // Starts inactive, like the other canvases after it, so Program's Find cannot reach its
        // buttons until something activates it.
        GameObject modes = Node("GameModeCanvas", null, false);
        app.GameModeCanvas = modes.transform;
        app.GameModesPanel = Node("GameModesPanel", modes);
        app.GameModesPanel.AddComponent<Animator>();
        Click("Normal", app.GameModesPanel, app.NewGame);
        // Kept in hard_button and made non-interactable, so Program's click refuses Hard while it
        // stays so.
        app.hard_button = Click("Hard", app.GameModesPanel, app.HardGame);
        app.hard_button.interactable = false;
        Click("Infinite", app.GameModesPanel, app.infiniteMode);
        Click("Back", app.GameModesPanel, app.closeGameModesPanel);

        GameObject levels = Panel("LevelSelectCanvas"), hardLevels = Panel("LevelHARDSelectCanvas");
        app.LevelSelectCanvas = levels.transform;
        app.LevelHARDSelectCanvas = hardLevels.transform;

        GameObject shop = Node("ShopCanvas", null, false);
        // The shop's only Gems label, which both shops are given through Find below.
        Label("Gems", shop, "");
        app.ShopCanvas = shop.transform;
        app.btn_Towers = Click("TowersTab", shop, app.TowersShopShow);
        app.btn_PowerUps = Click("PowerUpsTab", shop, app.PowerUpsShopShow);
        // Both tab contents stay active under the inactive canvas. Each keeps its own scroll and
        // Grid, so the two shops fill separate grids.
        app.TowerShop = Node("TowerShop", shop).transform;
        app.scroolTowers = Scroll("TowersScroll", app.TowerShop.gameObject).transform;
        app.PowerUpsShop = Node("PowerUpsShop", shop).transform;
        app.scroolPowerUps = Scroll("PowerUpsScroll", app.PowerUpsShop.gameObject).transform;

        GameObject promo = Node("UnlockPromoCanvas", null, false);
        app.UnlockPromoCanvas = promo.transform;
        // With the canvas active, 'type UnlockPromoCanvas/Code TEXT' and then 'click
        // UnlockPromoCanvas/Unlock' enters a code.
        app.unlockCodeText = Add<InputField>("Code", promo);
        Click("Unlock", promo, app.unlock);

        GameObject info = Node("InfoCanvas", null, false);
        app.InfoCanvas = info.transform;
        app.btn_Creeps = Click("CreepsTab", info, app.CreepsListShow);
        // Named like the shop's tab but under InfoCanvas, so the two paths differ.
        app.btn_TowersList = Click("TowersTab", info, app.TowersListShow);
        app.CreepList = Node("CreepList", info).transform;
        app.scroolCreeps = Scroll("CreepsScroll", app.CreepList.gameObject).transform;
        app.TowerList = Node("TowerList", info).transform;
        app.scroolTowersList = Scroll("TowersScroll", app.TowerList.gameObject).transform;

        GameObject settingsCanvas = Node("SettingsCanvas", null, false);
        app.settingsCanvas = settingsCanvas.transform;
        Settings settings = settingsCanvas.AddComponent<Settings>();
        settings.volumeSliderObj = Add<Slider>("Volume", settingsCanvas).gameObject;
        settings.volumeText = Label("VolumeText", settingsCanvas, "").gameObject;
        // The slider's change event calls OnVolumeChanged, so 'slide SettingsCanvas/Volume V'
        // reaches Settings through it.
        settings.volumeSliderObj.GetComponent<Slider>().onValueChanged.AddListener(settings.OnVolumeChanged);
        ScrollingGUIText credits = Add<ScrollingGUIText>("Credits", settingsCanvas);
        // The labels are children of Credits, so they are made after it and listed in order.
        credits.textElements = new[] { Label("Title", credits.gameObject, "Credits"), Label("Thanks", credits.gameObject, "Thanks for playing") };

        GameObject lists = Node("LevelSelectClass", null);
        // One active root holds every list and shop script. Their Grid and Gems fields point into
        // the inactive canvases and are found with the Find that includes inactive children.
        app.LevelSelectClass = lists.transform;
        Sprite completed = Picture("LevelCompleted"), open = Picture("LevelOpen");

        LevelSelect normal = lists.AddComponent<LevelSelect>();
        normal.Gems = Find(levels, "Gems");
        normal.Grid = Find(levels, "Grid");
        normal.LevelButton = levelButton.transform;
        normal.sprite_Completed = completed;
        normal.sprite_NotCompleted = open;
        normal.audio = app.audio;
        normal.buttonSound = app.buttonSound;
        LevelSelectHard hard = lists.AddComponent<LevelSelectHard>();
        hard.Gems = Find(hardLevels, "Gems");
        hard.Grid = Find(hardLevels, "Grid");
        hard.LevelButton = levelButton.transform;
        hard.sprite_Completed = completed;
        hard.sprite_NotCompleted = open;
        hard.audio = app.audio;
        hard.buttonSound = app.buttonSound;
        for (int i = 1; i <= 15; i++)
        {
            // SceneName matches the scenes named in Register; for example, level 3 rewards 30 gems
            // in normal mode and 60 in hard.
            normal.levels.Add(new LevelSelect.Level_Class { LevelID = i, SceneName = "Level" + i, GemsRewarded = 10 * i });
            hard.levels.Add(new LevelSelectHard.Level_Class { LevelID = i, SceneName = "Level" + i + "_HARD", GemsRewarded = 20 * i });
        }

        PowersShop powers = lists.AddComponent<PowersShop>();
        powers.Gems = Find(shop, "Gems");
        powers.Grid = Find(app.scroolPowerUps.gameObject, "Grid");
        powers.ItemDesign = powerItem.transform;
        powers.audio = app.audio;
        powers.buttonSound = app.buttonSound;
        string[] powerNames = { "Small bag of gems", "Large bag of gems", "Premium defender", "Gold boost" };
        string[] powerInfo = { "1000 gems", "5000 gems", "An instant defender", "More gold in every level" };
        for (int id = 1; id <= 4; id++)
            powers.shopItems.Add(new PowersShop.ShopItemClass { ItemID = id, ItemText = powerNames[id - 1], Description = powerInfo[id - 1], GemsCost = id == 4 ? 120 : 0, Picture = Picture("Power" + id) });

        // The seven first-tier towers of the save table, each with its two higher tiers.
        ShopItems towers = lists.AddComponent<ShopItems>();
        towers.Gems = Find(shop, "Gems");
        towers.Grid = Find(app.scroolTowers.gameObject, "Grid");
        towers.ItemDesign = towerItem.transform;
        towers.audio = app.audio;
        towers.buttonSound = app.buttonSound;
        string[] towerNames = { "Wood elf", "Cannon", "Damage", "Gold", "Pepper", "Sniper", "Shield" };
        // Parallel arrays read at the same index: i = 2 is Damage, ID 19, with tiers 29 and 30.
        int[] towerIds = { 0, 1, 19, 34, 20, 23, 26 };
        int[][] tiers = { new[] { 17, 18 }, new[] { 15, 16 }, new[] { 29, 30 }, new[] { 35, 36 }, new[] { 21, 22 }, new[] { 24, 25 }, new[] { 27, 28 } };
        for (int i = 0; i < towerIds.Length; i++)
            towers.shopItems.Add(new ShopItems.ShopItemClass { ItemID = towerIds[i], ItemText = towerNames[i], GemsCost = new[] { 50, 100, 150, 200, 250, 300 }, Picture = Picture(towerNames[i]), updateIDs = tiers[i] });

        TowerDB db = lists.AddComponent<TowerDB>();
        // IDs run 0..36, so the list index equals the tower ID and covers the highest ID used
        // above, 36; any new ID must stay within this range.
        for (int id = 0; id <= 36; id++)
            db.towerList.Add(new UnitTower { desp = "Tower " + id + ": shoots the creeps in its range" });

        TowerDBList creeps = lists.AddComponent<TowerDBList>();
        creeps.Grid = Find(app.scroolCreeps.gameObject, "Grid");
        creeps.ItemDesign = creepRow.transform;
        // Three creeps with the same stats, differing only in name, text and picture.
        foreach (string creep in new[] { "Goblin", "Orc", "Troll" })
            creeps.towersClassList.Add(new TowerDBList.TowerDBClass { ItemText = creep, Description = creep + " walks the path", Cost = "5", Info2 = "HP 100", Info3 = "Armour 2", Info4 = "Fast", Picture = Picture(creep) });

        TOWERLIST towerList = lists.AddComponent<TOWERLIST>();
        towerList.Grid = Find(app.scroolTowersList.gameObject, "Grid");
        towerList.ItemDesign = towerRow.transform;
        // Only the first three tower names get rows in the info list.
        for (int i = 0; i < 3; i++)
            towerList.towersClassList.Add(new TOWERLIST.TowerLISTClass { ItemText = towerNames[i], Info1 = "Tier 1", Info2 = "Tier 2", Info3 = "Tier 3", Picture = Picture(towerNames[i]), Cost = "50", Cost2 = "100", Cost3 = "150", Lvl1 = "1", Lvl2 = "2", Lvl3 = "3", Dmg1 = "10", Dmg2 = "20", Dmg3 = "40" });
    }

    static GameObject Cam(string name, GameObject rig, bool on)
    {
        GameObject g = Node(name, rig);
        // Only the first camera is enabled. Engine.Frame renders enabled cameras only, so the
        // effects on the others stay idle until one is switched on.
        g.AddComponent<Camera>().enabled = on;
        return g;
    }

    static void ColourSliders(string prefix, GameObject parent, ChangeColor target)
    {
        // Each slider's change event calls one channel setter of the given ChangeColor.
        Add<Slider>(prefix + "Red", parent).onValueChanged.AddListener(target.SetRed);
        Add<Slider>(prefix + "Green", parent).onValueChanged.AddListener(target.SetGreen);
        Add<Slider>(prefix + "Blue", parent).onValueChanged.AddListener(target.SetBlue);
    }

    static void BuildLevel()
    {
        Node("GameMusic", null).AddComponent<GameMusic>();

        GameObject rig = Node("Cameras", null);
        CameraScript cameras = rig.AddComponent<CameraScript>();
        // The list order is plain, Grayscale, Sepia, Twirl, Vortex, the order CameraScript
        // receives them in.
        cameras.cameras.Add(Cam("Camera", rig, true));
        GameObject grayscale = Cam("GrayscaleCamera", rig, false);
        GrayscaleEffect gray = grayscale.AddComponent<GrayscaleEffect>();
        gray.shader = new Shader("Hidden/Grayscale Effect");
        gray.textureRamp = new Texture { name = "GrayscaleRamp" };
        gray.rampOffset = 0.1f;
        cameras.cameras.Add(grayscale);
        GameObject sepia = Cam("SepiaCamera", rig, false);
        sepia.AddComponent<SepiaToneEffect>().shader = new Shader("Hidden/Sepiatone Effect");
        cameras.cameras.Add(sepia);
        GameObject twirl = Cam("TwirlCamera", rig, false);
        twirl.AddComponent<TwirlEffect>().shader = new Shader("Hidden/Twirl Effect");
        cameras.cameras.Add(twirl);
        GameObject vortex = Cam("VortexCamera", rig, false);
        vortex.AddComponent<VortexEffect>().shader = new Shader("Hidden/Vortex Effect");
        cameras.cameras.Add(vortex);

        GameObject planet = Node("Planet", null);
        planet.transform.position = new Vector3(0, -4.5f, 5);
        // Placed below and ahead of the origin and turned by RotateAround at speed 30.
        planet.AddComponent<RotateAround>().rotationSpeed = 30;
        GameObject flag = Node("Flag", null);
        flag.AddComponent<Animation>();
        flag.AddComponent<AnimationPlay>();

        GameObject cube = Node("Cube", null);
        cube.AddComponent<Renderer>().material = new Material(new Shader("Standard"));
        GameObject light = Node("Light", null);
        light.AddComponent<Light>();
        GameObject colours = Node("Colours", null);
        // The prefix lets both sets share one parent: Colours/Red drives the cube's ChangeColor
        // and Colours/LightRed the light's.
        ColourSliders("", colours, cube.AddComponent<ChangeColor>());
        ColourSliders("Light", colours, light.AddComponent<ChangeColor>());

        GameObject pause = Node("PauseCanvas", null);
        SlidePanel slide = pause.AddComponent<SlidePanel>();
        // The pause button calls the panel's PressedKey and is also its openButton.
        slide.openButton = Click("PauseButton", pause, slide.PressedKey).gameObject;
        slide.pauseMenuPanel = Node("PausePanel", pause);
        slide.pauseMenuPanel.AddComponent<Animator>();
        ActiveStateToggler hint = Node("HintPanel", pause).AddComponent<ActiveStateToggler>();
        Label("HintText", hint.gameObject, "Build towers along the path");
        // HintButton sits beside HintPanel, not in it, so it stays reachable whatever the panel's
        // active state.
        Click("HintButton", pause, hint.ToggleActive);
    }
}
