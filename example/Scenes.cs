// The engine's part: builds the objects that each scene would hold, with their fields set as the
// scene would. No game logic is here. Art is a blank placeholder, known by its name.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each name's index is its scene number: the builder in Register makes MainMenu for 0, Level
    /// for 1 and Mission for any other number.
    /// </summary>
    public static readonly string[] Names = { "MainMenu", "Level", "Mission" };

    /// <summary>Lets the stand-in build these scenes, by number or name.</summary>
    public static void Register()
    {
        StandIn.SceneNames = Names;
        StandIn.BuildScene = number =>
        {
            if (number == 0) MainMenu();
            else if (number == 1) Level();
            else Mission();
        };
    }

    /// <summary>
    /// Every object starts at the world origin, child or not, because setting the parent keeps the
    /// world position; callers that need a place set it afterwards.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent == null ? null : parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A child object that carries only a Text; every label the scripts write to is made this way.
    /// </summary>
    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    /// <summary>
    /// Builds a root object with one tweener of type T, giving it its span, its length in seconds
    /// and its enabled flag; the new() bound is what AddComponent requires.
    /// </summary>
    static T Tween<T>(string name, Vector3 from, Vector3 to, float duration, bool enabled) where T : UITweener, new()
    {
        T tween = Obj(name).AddComponent<T>();
        tween.duration = duration;
        tween.enabled = enabled;
        tween.from = from;
        tween.to = to;
        return tween;
    }

    static GameObject Trigger(string name, Vector3 position, string tag = "Untagged", GameObject parent = null)
    {
        GameObject go = Obj(name, parent, true, tag);
        // Set after the parent, so the given value is the world position; the Star's parent
        // StarPickup sits at the origin, so the Star's local position is also (0, 1, 20).
        go.transform.position = position;
        // Program turns the name in an OnTriggerEnter command into this Collider, so a trigger
        // without one would reach its handler as null.
        go.AddComponent<Collider>();
        return go;
    }

    static void Sound()
    {
        // Every scene calls this once, so each scene has one SoundController, and its Awake sets
        // the static Instance.
        SoundController sound = Obj("SoundController").AddComponent<SoundController>();
        sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.buttonClip = new AudioClip("button");
        sound.carCrashClip = new AudioClip("car_crash");
        sound.greenRingClip = new AudioClip("green_ring");
        sound.starsClip = new AudioClip("star");
        sound.typeWriterClip = new AudioClip("typewriter");
    }

    static Material[] Materials(params string[] names) => names.Select(n => new Material(n)).ToArray();

    public static void Level()
    {
        // UIManager's Start calls AssignNextTask on the Level it finds; Start only runs in the
        // first frame after building, so the Level made further down exists by then.
        Sound();
        Obj("VehicleCamera").AddComponent<VehicleCamera>();

        GameObject canvas = Obj("UIManager");
        UIManager ui = canvas.AddComponent<UIManager>();
        // These panels begin hidden under the canvas, and the scripts show them with SetActive.
        ui.Rate_us = Obj("Rate_us", canvas, false);
        ui.controlSettings = Obj("ControlSettings", canvas, false);
        ui.storeUI = Obj("Store", canvas, false);
        ui.crashedImg = Obj("CrashedImg", canvas, false);
        ui.vehiclesBtn = Obj("VehiclesBtn", canvas);
        ui.mainCamera = Obj("MainCamera", canvas);
        ui.taskTimer = Obj("TaskTimer", canvas, false);
        ui.taskTimer_lbl = Label("TaskTimer_lbl", ui.taskTimer);
        Obj("PausePanel", canvas, false).AddComponent<BaseUI>();
        ui.gameOverPanel = Obj("GameOver", canvas, false);
        ui.gameOverPanel.AddComponent<GameOverUI>();
        ui.crashPopUp = Obj("CrashPopUP", canvas, false);
        ui.crashPopUp.AddComponent<CrashPopUP>().msg = Label("CrashMsg", ui.crashPopUp);

        GameObject complete = Obj("LevelComplete", canvas, false);
        // DelayPopUpShow finds a pop-up in this array by its object name, so LevelComplete is the
        // name that has to be passed to it.
        ui.delayedPopUps = new[] { complete };
        LevelCompleteUI completeUI = complete.AddComponent<LevelCompleteUI>();
        completeUI.levelBonus_lbl = Label("LevelBonus_lbl", complete);
        completeUI.starCollectBonus_lbl = Label("StarBonus_lbl", complete);
        completeUI.ringBonus_lbl = Label("RingBonus_lbl", complete);
        completeUI.totalBonus_lbl = Label("TotalBonus_lbl", complete);
        GameObject bonus = Obj("GameStatePanel", complete);
        GameStatePanel state = bonus.AddComponent<GameStatePanel>();
        state.isLevelClearState = true;
        state.luckyLevels = new[] { 2, 4, 6 };
        state.ref_inventorySprites = new[] { new Sprite("gold_100"), new Sprite("gold_150"), new Sprite("gold_200"), new Sprite("chest") };
        state.ref_BonusText = Label("BonusText", bonus);
        state.ref_Bonus_btn = Obj("Bonus_btn", bonus).AddComponent<Button>();
        state.ref_Bonus_btn.interactable = false;
        state.ref_HandPointing = Obj("HandPointing", bonus, false);
        state.ref_Locker = Obj("Locker", bonus).AddComponent<Image>();
        state.ref_congratsPanel = Obj("CongratsPanel", bonus, false);
        state.ref_bonusMsg = Label("BonusMsg", state.ref_congratsPanel);
        state.ref_inventory = Obj("Inventory", state.ref_congratsPanel).AddComponent<Image>();

        Level level = Obj("Level").AddComponent<Level>();
        // Five tasks match the five station rings; TaskList holds six entries: the rings at z = 10
        // * (i + 1), that is 10 to 50 for i = 0 to 4, then FinalDestination at z = 60.
        level.TotalNoTask = 5;
        string[] stations = { "Paint", "Washing", "Lifter", "Oil", "Engine" };
        level.TaskList = stations.Select((s, i) => Trigger("YellowRing_" + s, new Vector3(0, 0, 10 * (i + 1))))
            .Concat(new[] { Trigger("FinalDestination", new Vector3(0, 0, 60), "FinalDestination") }).ToArray();
        Obj("Lifter");
        // The gates, the green pointers and the star lie on the same line between the rings, at z
        // = 5 and 25, 15 and 35, and 20, each with its own tag.
        Trigger("Gate_1", new Vector3(0, 0, 5), "Gate_1");
        Trigger("Gate_2", new Vector3(0, 0, 25), "Gate_2");
        Trigger("GreenPointer_1", new Vector3(0, 0, 15), "GreenPointer");
        Trigger("GreenPointer_2", new Vector3(0, 0, 35), "GreenPointer");
        Trigger("Star", new Vector3(0, 1, 20), "Star", Obj("StarPickup"));
        Obj("Hurdle", null, true, "Hurdles").AddComponent<Collider>();

        GameObject player = Obj("Player");
        // VehicleControl reads this Rigidbody's isKinematic every Update and UIManager sets it, so
        // without it both would throw on a null component.
        player.AddComponent<Rigidbody>();
        // At speed 10 and 0.02 s frames, the car moves 0.2 a frame while it is not kinematic, so
        // from the origin it reaches the first ring at z = 10 after 50 frames, which is one
        // second.
        player.AddComponent<VehicleControl>().speed = 10;
        PlayerController controller = player.AddComponent<PlayerController>();
        // The gate bars rise 3 units in 1 s, and both tweens start disabled.
        controller.gateList = new[]
        {
            Tween<TweenPosition>("GateBar_1", Vector3.zero, new Vector3(0, 3, 0), 1, false),
            Tween<TweenPosition>("GateBar_2", Vector3.zero, new Vector3(0, 3, 0), 1, false)
        };
        controller.trafficGateList = new[]
        {
            Tween<TweenRotation>("TrafficGate_1", Vector3.zero, new Vector3(0, 0, 90), 1, false),
            Tween<TweenRotation>("TrafficGate_2", Vector3.zero, new Vector3(0, 0, 90), 1, false)
        };
        controller.starParticlesEffect = Obj("StarParticles");
        controller.starParticlesEffect.AddComponent<ParticleSystem>();

        CarColorChange traffic = Obj("TrafficCar").AddComponent<CarColorChange>();
        traffic.bodyMesh = Obj("TrafficCarBody", traffic.gameObject).AddComponent<MeshRenderer>();
        traffic.CarColorList = Materials("red", "blue", "green");
        // The wheel tweens span 3600 degrees over 10 s, which is 360 a second, and they start
        // enabled.
        traffic.tweenRotaionList = new[]
        {
            Tween<TweenRotation>("TrafficWheel_1", Vector3.zero, new Vector3(3600, 0, 0), 10, true),
            Tween<TweenRotation>("TrafficWheel_2", Vector3.zero, new Vector3(3600, 0, 0), 10, true)
        };
        traffic.DisableTime = 5;
    }

    public static void MainMenu()
    {
        Sound();
        GameObject showroom = Obj("Showroom");
        showroom.AddComponent<CharacterRotation>().target = showroom.transform;
        // PurchaseActiveColor finds this changer with FindObjectOfType, which skips inactive
        // objects, so Showroom must stay active.
        Material_changer changer = showroom.AddComponent<Material_changer>();
        // Two body renderers that are children of the showroom, and three materials to choose
        // from.
        changer.MateriaList = new[] { "ShowroomBody", "ShowroomDoors" }.Select(n => Obj(n, showroom).AddComponent<MeshRenderer>()).ToArray();
        changer.matList = Materials("white", "black", "red");

        GameObject garage = Obj("Garage");
        VehicleSelection selection = garage.AddComponent<VehicleSelection>();
        // Prices are indexed by activeVehicle and activeColor: with 400 saved gold, vehicle 1 at
        // 500 sets isPurchase false, and vehicle 0 at 0 sets it true.
        selection.vehiclePrices = new[] { 0, 500, 1000 };
        selection.colorPrices = new[] { 0, 100, 200 };
        // Stays hidden until BuyClicked sets its purchase type and isPurchase and then shows it.
        GameObject popUp = Obj("PurchasingPopUp", garage, false);
        PurchasingPopUp purchasing = popUp.AddComponent<PurchasingPopUp>();
        selection.purchasingPopUp = purchasing;
        purchasing.msg = Label("PurchaseMsg", popUp);
        purchasing.title = Label("PurchaseTitle", popUp);
        purchasing.noBtn = Obj("NoBtn", popUp);
        purchasing.yesBtn = Obj("YesBtn", popUp);
        purchasing.backBtn = Obj("BackBtn", popUp);
        purchasing.storeBtn = Obj("StoreBtn", popUp);
        // The store pop-up is a sibling of the purchase pop-up under the garage, so hiding one
        // leaves the other as it is.
        purchasing.storePop = Obj("StorePopUp", garage, false);

        GameObject message = Obj("PopUp", garage);
        PopUp msgPopUp = message.AddComponent<PopUp>();
        msgPopUp.title_txt = Label("PopUpTitle", message);
        msgPopUp.msg_txt = Label("PopUpMsg", message);
        msgPopUp.btn_txt = Label("PopUpBtn", message);
    }

    public static void Mission()
    {
        Sound();
        LevelManager manager = Obj("LevelManager").AddComponent<LevelManager>();
        // This is read while the scene is built, after Program has set it; SelectedLevel is
        // 1-based and levels is 0-based, so level 2 picks Rush.
        manager.selectedLevelNo = UIController.SelectedLevel - 1;
        manager.levels = new[]
        {
            new LevelManager.LevelContent { levelName = "Patrol", levelObjectiveText = "Reach the three checkpoints.", totalTaskCount = 3 },
            new LevelManager.LevelContent { levelName = "Rush", levelObjectiveText = "Deliver two parcels in time.", totalTaskCount = 2, isTimer = true, timerCounter = 60 },
            new LevelManager.LevelContent { levelName = "Rescue", levelObjectiveText = "Free the hostage.", totalTaskCount = 1, isHostage = true }
        };

        GameObject hud = Obj("GameUI");
        GameUI gameUI = hud.AddComponent<GameUI>();
        gameUI.healthTxt = Label("HealthTxt", hud);
        gameUI.cashTxt = Label("CashTxt", hud);
        gameUI.LevelObjtxt = Label("LevelObjTxt", hud);
        gameUI.rmpgKillTxt = Label("RmpgKillTxt", hud);
        gameUI.okbutton = Obj("OkButton", hud, false);

        GameObject player = Obj("Player");
        player.AddComponent<PlayerDamage>().arrow = Obj("Arrow", player);
        // The level-complete panel hangs, hidden, under the HUD, and GameControl.LevelComplete
        // shows it.
        Obj("GameControl").AddComponent<GameControl>().levelCompletePanel = Obj("LevelCompletePanel", hud, false);
        // The cage is a root object of its own, so HostageRelase hides it and leaves
        // HostageSurvival active.
        Obj("HostageSurvival").AddComponent<HostageSurvival>().captivity = Obj("Cage");
    }
}
