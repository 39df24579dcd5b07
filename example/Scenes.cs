/*
 * Registers a builder for each scene name with the Host, which calls it after clearing the old
 * scene and before any Awake is sent. Builders create objects with Make and chain the helpers At,
 * Box and Click to place them, give them colliders and wire buttons, while assigning the scripts'
 * public fields. Every reference a script reads is therefore set before its Awake or Start runs.
 * Level1 through Level20 share one builder.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene that the scripts load, as the editor's scenes hold them: the objects that the
/// scripts need, their fields set as the Inspector sets them and each button wired to its method.
/// Art is a blank placeholder: empty GameObjects.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Add("Splash", BuildSplash);
        Add("Main Menu", BuildMainMenu);
        Add("Taxi Selection", BuildTaxiSelection);
        Add("Level Selection", BuildLevelSelection);
        for (int level = 1; level <= 20; level++) Add("Level" + level, BuildLevel);
        Add("Game Over", BuildGameOver);
    }

    /// <summary>
    /// The builder is only stored here; when the Host loads that name, the wrapper first prints a
    /// marker line, so a transcript shows each scene swap.
    /// </summary>
    static void Add(string name, Action build) => Host.Scenes[name] = () =>
    {
        Console.WriteLine("-- scene " + name);
        build();
    };

    /// <summary>
    /// The local position is zeroed after parenting, so a child sits at its parent's origin.
    /// SetActive comes last, and the Host holds back Awake while a builder runs, so the scripts on
    /// a hidden object wait until it is activated.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.parent = parent?.transform;
        made.transform.localPosition = default;
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// The position is local, so it is relative to the parent if there is one. The object is
    /// returned so calls can chain.
    /// </summary>
    static GameObject At(this GameObject placed, float x, float y, float z)
    {
        placed.transform.localPosition = new Vector3(x, y, z);
        return placed;
    }

    /// <summary>
    /// A trigger box makes the Host send OnTriggerEnter rather than OnCollisionEnter for overlaps
    /// that involve it.
    /// </summary>
    static GameObject Box(this GameObject boxed, float x, float y, float z, bool trigger = false)
    {
        var box = boxed.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return boxed;
    }

    /// <summary>
    /// Commands.Tap invokes this listener by finding the button's object by name, so button names
    /// are what the user types.
    /// </summary>
    static GameObject Click(this GameObject button, Action click)
    {
        button.AddComponent<Button>().onClick.AddListener(click);
        return button;
    }

    static Text MakeText(string name, GameObject parent = null) => Make(name, parent).AddComponent<Text>();

    static void BuildSplash()
    {
        Make("Splash").AddComponent<Splash>();
        Make("Purchasing Controller").AddComponent<PurchasingControllerScript>();
        Make("Adds");
    }

    static void BuildMainMenu()
    {
        var menu = Make("Menu");
        var script = menu.AddComponent<MainMenuScript>();
        var quality = menu.AddComponent<Quality>();
        Make("Play").Click(script.PlayFun).AddComponent<ItweenScaling>();
        script.soundOn = Make("Sound On").Click(script.SoundOnFun);
        script.soundOff = Make("Sound Off").Click(script.SoundOffFun);
        Make("More Apps").Click(script.MoreAppsFun);
        Make("Rate Us").Click(script.RateUsFun);
        Make("Quality").Click(quality.qualitybtnClick);
        // The quality dialog starts hidden. Each tick is a child of its level button inside the
        // dialog, so ticks are out of play until the dialog opens.
        quality.qualityDlg = Make("Quality Dialog", active: false);
        quality.lowTick = Make("Low Tick", Make("Low", quality.qualityDlg).Click(quality.lowClick));
        quality.mediumTick = Make("Medium Tick", Make("Medium", quality.qualityDlg).Click(quality.mediumClick));
        quality.highTick = Make("High Tick", Make("High", quality.qualityDlg).Click(quality.highClick));
        Make("Close", quality.qualityDlg).Click(quality.crosCLK);
        Make("Steering Wheel").AddComponent<rotate_me>();
        script.loading = Make("Loading", active: false);
    }

    static void BuildTaxiSelection()
    {
        var camera = Make("Main Camera", tag: "MainCamera").At(0, 5, -15);
        camera.AddComponent<Camera>();
        var change = camera.AddComponent<CarChange>();
        change.vehicleList = new GameObject[3];
        change.Car_Specs = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // The taxis stand 20 units apart on X, at (0, 0, 0), (20, 0, 0) and (40, 0, 0). Only
            // the first taxi and its specs start active.
            change.vehicleList[i] = Make("Taxi" + (i + 1), active: i == 0).At(20 * i, 0, 0);
            change.Car_Specs[i] = Make("Taxi" + (i + 1) + " Specs", active: i == 0).transform;
        }
        change.cameraOffset = new Vector3(0, 5, 0);
        change.Vehicle2Price = 500;
        change.Vehicle3Price = 1000;
        change.totalEarningTxt = MakeText("Total Earning");
        change.leftButton = Make("Left").Click(change.LeftFun);
        change.rightButton = Make("Right").Click(change.RightFun);
        change.lockedImage = Make("Locked", active: false);
        change.ownedImage = Make("Owned");
        change.buyBtn = Make("Buy").Click(change.BuyFun);
        change.unlockDialog = Make("Unlock Dialog", active: false);
        Make("Yes", change.unlockDialog).Click(change.UnlockYesFun);
        Make("No", change.unlockDialog).Click(change.UnlockNoBtn);
        change.insuficientCash = Make("Insufficient Cash", active: false);
        Make("OK", change.insuficientCash).Click(change.CashOKBtnFun);
        Make("Next").Click(change.NextBtnFun);
        Make("Back").Click(change.BackButtonFun);
        change.freecashbtn = Make("Free Cash").Click(change.showAd);
    }

    static void BuildLevelSelection()
    {
        var camera = Make("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        var selection = camera.AddComponent<LevelSelection>();
        selection.levelButton = new Button[20];
        for (int i = 0; i < 20; i++)
        {
            // Button i is named Level(i + 1), so levelButton[0] is "Level1", and each button gets
            // its own lock child and the shared camera.
            var button = Make("Level" + (i + 1));
            Make("Level" + (i + 1) + " Lock", button);
            var script = button.AddComponent<LevelSelectionButton>();
            script.maincamera = camera;
            // Click returns the GameObject, so GetComponent fetches the Button that Click has just
            // added.
            selection.levelButton[i] = button.Click(script.GetName).GetComponent<Button>();
        }
        selection.backButton = Make("Back").Click(selection.BackButton);
        Make("Unlock Level").Click(selection.unlocklevelbutton);
        selection.loading = Make("Loading", active: false);
    }

    /// <summary>
    /// One level for all twenty: the car starts at (0, 1, 0); fares are picked up at (0, 30),
    /// (-30, 30) and (30, -30) and dropped at (30, 60), (-30, 90) and (60, 0); pedestrians walk at
    /// (0, -20).
    /// </summary>
    static void BuildLevel()
    {
        var hud = Make("Game Manager").AddComponent<HudCameraScript>();
        hud.timeText = MakeText("Level Time");
        hud.earningText = MakeText("Earning");
        // The fare panel and its time text start hidden together, because the text is a child of
        // the panel.
        hud.passengerImage = Make("Fare", active: false);
        hud.passengerTimeText = MakeText("Fare Time", hud.passengerImage);
        hud.passengerMissed = Make("Fare Missed", active: false);
        hud.dollarSign = Make("Dollar Sign");
        hud.dollarSign.AddComponent<Animation>();
        Make("Pause").Click(hud.pauseFunction);
        hud.pauseMenu = Make("Pause Menu", active: false);
        Make("Resume", hud.pauseMenu).Click(hud.resumeFunction);
        Make("Restart", hud.pauseMenu).Click(hud.RestartFun);
        Make("Menu", hud.pauseMenu).Click(hud.MainMenuFun);
        // Map and Loading keep activeSelf true but are out of play, and out of Find, while their
        // Prefabs parent stays inactive.
        var prefabs = Make("Prefabs", active: false);
        hud.map = Make("Map", prefabs);
        hud.loading = Make("Loading", prefabs);
        // One pick-up panel, one drop-off panel and one damage overlay are shared by all three
        // taxis. The overlay is red at half alpha.
        var picking = Progress("Pick Up Progress");
        var dropping = Progress("Drop Off Progress");
        var damage = Make("Damage").AddComponent<RawImage>();
        damage.color = new Color(1, 0, 0, 0.5f);
        hud.Vehicles = new GameObject[3];
        // All three taxis start at (0, 1, 0) tagged Player, so Drive moves whichever of them is
        // first among the active ones.
        for (int i = 0; i < 3; i++) hud.Vehicles[i] = Car("Taxi" + (i + 1), picking, dropping, damage);
        hud.passengersArray = new[] { Fare("Fare1", 0, 30, 30, 60), Fare("Fare2", -30, 30, -30, 90), Fare("Fare3", 30, -30, 60, 0) };
        Make("Hardle", tag: "Hardle").At(0, 0.9f, 60);
        var pedestrians = Make("Pedestrians").At(0, 0, -20);
        var pedestrian = Make("Pedestrian", pedestrians);
        pedestrian.AddComponent<Animation>();
        pedestrian.AddComponent<PassangerScript>().animationPlay = true;
        // With the group at (0, 0, -20), the body's local (0, 0.9, 0) sits 0.9 up at the
        // pedestrians' spot. It is a solid 0.5 x 1.8 x 0.5 box tagged Passengers.
        Make("Pedestrian Body", pedestrian, tag: "Passengers").At(0, 0.9f, 0).Box(0.5f, 1.8f, 0.5f);
        // Only this camera carries the MainCamera tag, so Camera.main resolves to it and not to
        // the arrow camera.
        var camera = Make("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollowCSharp>();
        var arrow = Make("Arrow Camera");
        arrow.AddComponent<Camera>();
        arrow.AddComponent<SmoothFollowArrow>();
    }

    static GameObject Progress(string name)
    {
        var panel = Make(name, active: false);
        // The fill starts at 0, so each progress bar begins empty inside its hidden panel.
        Make(name + " Fill", panel).AddComponent<Image>().fillAmount = 0;
        return panel;
    }

    /// <summary>A taxi: a 2 x 1 x 4 box, its body at child 0, four door triggers tagged "Door".</summary>
    static GameObject Car(string name, GameObject picking, GameObject dropping, RawImage damage)
    {
        // The car is a solid 2 x 1 x 4 box, so it reaches 1 to each side and 2 forward and back
        // from its centre.
        var car = Make(name, tag: "Player").At(0, 1, 0).Box(2, 1, 4);
        // The body is the first child made, which is what puts it at child 0; moving this call
        // changes that index.
        Make(name + " Body", car);
        var ray = car.AddComponent<RayCastScript>();
        ray.picdone = picking;
        ray.dropdoneImage = dropping;
        // At local z = -3, the back door is 1 unit behind the box's rear face at -2. It has no
        // collider.
        ray.backDoor = Make(name + " Back Door", car).At(0, 0, -3);
        for (int door = 0; door < 4; door++)
            Make(name + " Door" + (door + 1), car, tag: "Door").At(door % 2 == 0 ? -1.6f : 1.6f, 0, door < 2 ? 1 : -1).Box(1, 2, 1, trigger: true);
        car.AddComponent<CarDamage>().damageImage = damage;
        var animation = car.AddComponent<Animation>();
        // Playing a clip to its end sends its event's function name to the car through
        // SendMessage, pickDone for "Passenger Pick" and dropDone for "Passenger Drop".
        animation.AddClip(Clip("pickDone"), "Passenger Pick");
        animation.AddClip(Clip("dropDone"), "Passenger Drop");
        return car;
    }

    static AnimationClip Clip(string endsWith)
    {
        // The event sits at the clip's end, so it fires once the clip has played about one second
        // at speed 1.
        var clip = new AnimationClip { length = 1 };
        clip.AddEvent(new AnimationEvent { time = 1, functionName = endsWith });
        return clip;
    }

    /// <summary>A fare: its pick-up marker, at child 1 two walkers beside it, and its drop-off.</summary>
    static Transform Fare(string name, float pickX, float pickZ, float dropX, float dropZ)
    {
        var fare = Make(name);
        fare.AddComponent<Passenger>();
        // The pick-up marker is a flat, solid 4 x 0.2 x 4 box tagged PassengerStart. The fare is
        // picked up there.
        var rotation = Make(name + " Pick Up", fare, tag: "PassengerStart").At(pickX, 0, pickZ).Box(4, 0.2f, 4).AddComponent<ObjectRotation>();
        rotation.speed = 90;
        rotation.y = true;
        // The walkers group is made right after the pick-up marker, so it is child 1 of the fare.
        var walkers = Make(name + " Walkers", fare);
        for (int i = 1; i <= 2; i++)
        {
            // Walker i stands at pick + (3 + i, 0.9, 1 + i), so for Fare1 at (0, 30) the walkers
            // are at (4, 0.9, 32) and (5, 0.9, 33).
            var walker = Make(name + " Walker" + i, walkers).At(pickX + 3 + i, 0.9f, pickZ + 1 + i).Box(0.5f, 1.8f, 0.5f);
            walker.AddComponent<PassengerEnterAI>().targetTagName = "Door";
            Make(name + " Walker" + i + " Model", walker).AddComponent<Animation>();
        }
        // The drop-off starts inactive, so the Host's collision pass skips its box until something
        // activates it.
        Make(name + " Drop Off", fare, active: false, tag: "PassengerEnd").At(dropX, 0, dropZ).Box(4, 0.2f, 4);
        return fare.transform;
    }

    static void BuildGameOver()
    {
        var results = Make("Results").AddComponent<GameOver>();
        // The three result panels all start hidden.
        results.gameOver = Make("Game Over", active: false);
        results.timeUp = Make("Time Up", active: false);
        results.levelComplete = Make("Level Complete", active: false);
        results.earningTxt = MakeText("Earning");
        results.passengerText = MakeText("Passengers");
        results.nextButton = Make("Next").Click(results.NextFun);
        Make("Restart").Click(results.RestartFun);
        Make("Menu").Click(results.MainMenuFun);
        results.loading = Make("Loading", active: false);
    }
}
