// The example's scenes: the build list, with the objects, prefabs and inspector values that Unity's
// scene and prefab files would hold, built in code. Layouts are plain numbers chosen so that each
// job can happen.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each scene is an action that SceneManager runs when it loads that scene, after unloading the
/// previous one, so every load makes the scene's objects anew.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Set each time Main Menu is built and cleared by nothing here, not even Host.Reset, so
    /// Program's show command reads the most recently built mixer in whatever scene is active.
    /// </summary>
    public static AudioMixer mixer;

    // what a node of the board is, by its index along the path: a tag, a name, or plain
    static readonly string[] nodeKinds = { "NodeForestStart", "", "Node - Pickup Tier 1", "NodeOceanStart", "Node - Minigame 1", "NodeMountainStart", "Node - Pickup Tier 2", "NodeFirelandsStart", "", "Node - Minigame 2" };
    /// <summary>
    /// With 40 nodes the ten kinds repeat four times: node 13 takes kind 3, so it is named "Node
    /// 13" and tagged NodeOceanStart.
    /// </summary>
    const int pathLength = 40;

    /// <summary>
    /// The order of these calls fixes the build indexes: Main Menu 0, Main Board 1, Archery 2,
    /// Coins 3, Pirate Plunder 4, Yeet 5, Target Range 6, Pick Up 7. These are the numbers given to
    /// Program and to LoadScene(int).
    /// </summary>
    public static void Register()
    {
        SceneManager.AddToBuild("Main Menu", MainMenu);
        SceneManager.AddToBuild("Main Board", MainBoard);
        SceneManager.AddToBuild("Archery", Archery);
        SceneManager.AddToBuild("Coins", Coins);
        SceneManager.AddToBuild("Pirate Plunder", PiratePlunder);
        SceneManager.AddToBuild("Yeet", Yeet);
        SceneManager.AddToBuild("Target Range", TargetRange);
        SceneManager.AddToBuild("Pick Up", PickUpScene);
        // Both weapons share one path, so Resources.LoadAll on "Prefabs/Weapons" returns Bomb
        // first and ThrowingKnife second.
        Resources.Add("Prefabs/Weapons", WeaponPrefab("Bomb", 10));
        Resources.Add("Prefabs/Weapons", WeaponPrefab("ThrowingKnife", 1));
    }

    static GameObject Make(string name, Vector3 position = default, Transform parent = null, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        // With worldPositionStays false and the position then set as local, the position given is
        // relative to the parent, or is the world position when parent is null.
        made.transform.SetParent(parent, false);
        made.transform.localPosition = position;
        return made;
    }

    static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject prefab = GameObject.Asset(name);
        prefab.tag = tag;
        return prefab;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        // The label object sits at its parent's origin, and its text is empty unless one is given.
        Text label = Make(name, default, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Hidden(GameObject made)
    {
        // The same object comes back deactivated, so the call can wrap Make inline; anything
        // parented under a hidden object stays inactive in the hierarchy while it is hidden.
        made.SetActive(false);
        return made;
    }

    static T Box<T>(GameObject made, Vector3 size, bool isTrigger = false) where T : Collider, new()
    {
        // Box passes false unless asked, so every box is solid except those made by calls that
        // pass true, which become trigger zones.
        T box = made.AddComponent<T>();
        box.size = size;
        box.isTrigger = isTrigger;
        return box;
    }

    // a [SerializeField] private field, as the inspector sets it
    static void Serialized(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);

    static PlayerController Walker(string name, float moveSpeed)
    {
        // Every walker is tagged Player and gets jump force 8 and gravity scale 1; only the speed
        // varies, and all three callers pass 5.
        GameObject player = Make(name, default, null, "Player");
        player.AddComponent<CharacterController>();
        PlayerController controller = player.AddComponent<PlayerController>();
        controller.moveSpeed = moveSpeed;
        controller.jumpForce = 8;
        controller.gravityScale = 1;
        return controller;
    }

    static void MainMenu()
    {
        // The four canvases are left active as made.
        UIController ui = Make("UIController").AddComponent<UIController>();
        ui.canvasBackground = Make("Canvas Background");
        ui.canvasMainMenu = Make("Canvas Main Menu");
        ui.canvasCustomisation = Make("Canvas Customisation");
        ui.canvasSettings = Make("Canvas Settings");
        // Every build of Main Menu makes a new mixer with Master and Music at 0 dB. The same
        // instance goes to VolumeController, so changes made through it appear in show's mixer
        // lines.
        mixer = new AudioMixer { name = "Master Mixer" };
        mixer.SetFloat("Master", 0);
        mixer.SetFloat("Music", 0);
        Make("VolumeController").AddComponent<VolumeController>().masterMixer = mixer;
        Make("SceneController").AddComponent<SceneControllerCustom>();
    }

    static void MainBoard()
    {
        // The four controller scripts share this one object, and each gameController reference
        // points back to it.
        GameObject controller = Make("GameController", default, null, "GameController");
        TurnController turns = controller.AddComponent<TurnController>();
        HealthUI health = controller.AddComponent<HealthUI>();
        TurnTimer timer = controller.AddComponent<TurnTimer>();
        EnvironmentalDisaster disaster = controller.AddComponent<EnvironmentalDisaster>();
        // The canvas starts hidden, so everything made under it (labels, buttons, bars, dice) is
        // inactive until a script shows the canvas. Start Game Button, both win screens and
        // Caution are also hidden on their own, so showing the canvas alone leaves them off.
        Transform canvas = Hidden(Make("Canvas")).transform;
        turns.canvas = canvas.gameObject;
        turns.startGameButton = Hidden(Make("Start Game Button", default, canvas));
        turns.endTurnButton = Make("End Turn Button", default, canvas);
        turns.currentPlayerDisplay = Label("Current Player", canvas);
        turns.gameStateDisplay = Label("Game State", canvas);
        turns.currentTurnDisplay = Label("Current Turn", canvas);
        turns.TurnsUntilDisasterDisplay = Label("Turns Until Disaster", canvas);
        turns.disasterStateDisplay = Label("Disaster State", canvas, "Turns until next disaster: ");
        turns.winScreen1 = Hidden(Make("Win Screen 1", default, canvas));
        turns.winScreen2 = Hidden(Make("Win Screen 2", default, canvas));
        turns.mainCamera = Make("Main Camera", new Vector3(0, 5, -10), null, "MainCamera");
        turns.mainCamera.AddComponent<Camera>();
        // Two players, one for each prefab made below.
        turns.playersAlive = 2;
        health.gameController = controller;
        health.healthSlider1 = HealthBar("Health Bar 1", canvas);
        health.healthSlider2 = HealthBar("Health Bar 2", canvas);
        health.healthDisplay1 = Label("Health 1", canvas);
        health.healthDisplay2 = Label("Health 2", canvas);
        timer.gameController = controller;
        timer.turnTimerCounter = Label("Turn Timer", canvas);
        disaster.caution = Hidden(Make("Caution", default, canvas));

        // Dice also sits under the hidden canvas and carries its own Image, which spriteChanger
        // points back to.
        GameObject dice = Make("Dice", default, canvas, "Dice");
        Dice roller = dice.AddComponent<Dice>();
        dice.AddComponent<Image>();
        roller.spriteChanger = dice;
        roller.diceValueText = Label("Dice Value", canvas);
        // Fields dice1 to dice6 get sprites named "Dice 1" to "Dice 6", so show's image entry
        // names the face. GetField with no flags finds only public fields, so a field that is not
        // public gives null and SetValue throws.
        for (int face = 1; face <= 6; face++)
            typeof(Dice).GetField("dice" + face).SetValue(roller, new Sprite { name = "Dice " + face });

        // player 1 walks along z 0, player 2 along z 4, each weapon container facing the other
        turns.player1Start = NodePath("Node Controller", 0);
        turns.player2Start = NodePath("Node Controller 2", 4);
        // Player 1 walks at z 0 with its weapon container at local z +1, toward player 2's path at
        // z 4. Player 2's container sits at -1, toward z 0.
        turns.player1prefab = PlayerPrefab(1, 1);
        turns.player2prefab = PlayerPrefab(2, -1);
    }

    static Slider HealthBar(string name, Transform parent)
    {
        Slider bar = Make(name, default, parent).AddComponent<Slider>();
        // Only the maximum is set; the value keeps the slider's default.
        bar.maxValue = 30;
        return bar;
    }

    // the path's nodes two apart along x, and the start point above the first
    static Transform NodePath(string tag, float z)
    {
        // The path object carries the given string as both its name and its tag, sits at z and
        // holds NodeController. The nodes are its children, so their world z equals z.
        Transform path = Make(tag, new Vector3(0, 0, z), null, tag).transform;
        path.gameObject.AddComponent<NodeController>();
        for (int i = 0; i < pathLength; i++)
        {
            string kind = nodeKinds[i % nodeKinds.Length];
            // A kind starting "Node - " becomes the node's name, with tag Untagged; an empty kind
            // gives "Node i", untagged; any other kind tags "Node i". Node 2 is named "Node -
            // Pickup Tier 1", and so are nodes 12, 22 and 32, so such names repeat four times per
            // path.
            bool named = kind.StartsWith("Node - ");
            // Nodes sit 2 apart along x, from 0 to 78, and each is a solid unit box.
            Box<BoxCollider>(Make(named ? kind : "Node " + i, new Vector3(2 * i, 0, 0), path, named || kind == "" ? "Untagged" : kind), new Vector3(1, 1, 1));
        }
        // The start point is neither a child of the path nor tagged; it sits one unit above node 0
        // in world space.
        return Make(tag + " Start", new Vector3(0, 1, z)).transform;
    }

    static GameObject PlayerPrefab(int id, float side)
    {
        // The name and the tag are both "Player 1" or "Player 2".
        GameObject player = Prefab("Player " + id, "Player " + id);
        Unit unit = player.AddComponent<Unit>();
        unit.playerID = id;
        unit.playerName = "Player " + id;
        player.AddComponent<NodeMoveController>();
        player.AddComponent<PlayerPickup>();
        // The container's name and tag carry the id, as WeaponContainer1 or WeaponContainer2.
        Make("WeaponContainer" + id, new Vector3(0, 0, side), player.transform, "WeaponContainer" + id);
        return player;
    }

    static GameObject WeaponPrefab(string type, int damage)
    {
        // The projectile prefab is not registered in Resources; it is reached only through the
        // weapon's projectilePrefab field.
        GameObject projectile = Prefab(type + " Projectile");
        ProjectileController flight = projectile.AddComponent<ProjectileController>();
        flight.projectileType = type;
        flight.damage = damage;
        projectile.AddComponent<Rigidbody>().useGravity = false;
        Box<BoxCollider>(projectile, new Vector3(0.5f, 0.5f, 0.5f), true);
        GameObject weapon = Prefab(type, "Weapon");
        weapon.AddComponent<WeaponControllerr>().projectilePrefab = projectile;
        return weapon;
    }

    static void Scores()
    {
        // Archery and Coins both start with this: a GameController object with four score labels,
        // and a Start Message object that has no Text.
        ScoreController score = Make("GameController", default, null, "GameController").AddComponent<ScoreController>();
        Transform canvas = Make("Canvas").transform;
        score.player1Score = Label("Player 1 Score", canvas);
        score.player2Score = Label("Player 2 Score", canvas);
        score.player3Score = Label("Player 3 Score", canvas);
        score.player4Score = Label("Player 4 Score", canvas);
        score.startMessage = Make("Start Message", default, canvas);
    }

    // targets in a row ahead of the shooter, so each arrow reaches the next
    static void Archery()
    {
        // The shooter stands at y 1.5 with its fire point one unit ahead, at (0, 1.5, 1). Targets
        // stand at z 10, 15 and 20 with boxes spanning y 0 to 2, so a shot along z at height 1.5
        // passes through each.
        Scores();
        ArrowShooter shooter = Make("ArrowShooter", new Vector3(0, 1.5f, 0)).AddComponent<ArrowShooter>();
        shooter.arrowFirePoint = Make("Arrow Fire Point", new Vector3(0, 0, 1), shooter.transform).transform;
        shooter.arrowSpeed = 2000;
        shooter.arrowPrefab = Prefab("Arrow");
        shooter.arrowPrefab.AddComponent<Arrow>();
        shooter.arrowPrefab.AddComponent<Rigidbody>();
        // The arrow's box is a trigger, long along its flight axis z.
        Box<BoxCollider>(shooter.arrowPrefab, new Vector3(0.2f, 0.2f, 1), true);
        for (int i = 0; i < 3; i++)
        {
            GameObject target = Make("Target " + (i + 1), new Vector3(0, 1, 10 + 5 * i), null, "Target");
            target.AddComponent<Target>();
            Box<BoxCollider>(target, new Vector3(2, 2, 1));
        }
    }

    // CoinController coins to the right of the player, CoinScript coins to the left
    static void Coins()
    {
        // CoinController coins sit at x 3 and 6 and CoinScript coins at x -3 and -6, all unit
        // trigger boxes, with the player at the origin.
        Scores();
        PlayerController player = Walker("Player", 5);
        player.gameObject.AddComponent<PlayerCoinScript>();
        for (int i = 1; i <= 2; i++)
        {
            GameObject coin = Make("Coin " + i, new Vector3(3 * i, 0, 0));
            coin.AddComponent<CoinController>();
            Box<BoxCollider>(coin, new Vector3(1, 1, 1), true);
            GameObject spinning = Make("Spinning Coin " + i, new Vector3(-3 * i, 0, 0));
            spinning.AddComponent<CoinScript>();
            Box<BoxCollider>(spinning, new Vector3(1, 1, 1), true);
        }
        GameObject view = Make("Camera", new Vector3(0, 0.5f, 0));
        view.AddComponent<Camera>();
        // SmoothPlayerCamera's controller is a non-public field, set by reflection as the
        // inspector would. A wrong name, or a private field declared only on a base class, makes
        // GetField return null and the call throw.
        Serialized(view.AddComponent<SmoothPlayerCamera>(), "controller", player);
    }

    // the ship 20 ahead, its fire points facing the player; the second aims straight at it
    static void PiratePlunder()
    {
        // The player at the origin sees through its own camera one unit up; the map camera 30
        // above starts hidden.
        GameObject player = Make("Player", default, null, "Player");
        player.AddComponent<CharacterController>();
        FPSController fps = player.AddComponent<FPSController>();
        fps.playerCamera = Make("Player Camera", new Vector3(0, 1, 0), player.transform).AddComponent<Camera>();
        JumpSound jump = Make("JumpSound", default, player.transform).AddComponent<JumpSound>();
        jump.someSound = jump.gameObject.AddComponent<AudioSource>();
        fps.mapCamera = Hidden(Make("Map Camera", new Vector3(0, 30, 0)));
        fps.mapCamera.AddComponent<Camera>();
        PiratePlunder plunder = Make("PiratePlunder", new Vector3(0, 10, 0)).AddComponent<PiratePlunder>();
        plunder.water = Make("Water");
        PirateShip ship = Make("PirateShip", new Vector3(0, 0, 20)).AddComponent<PirateShip>();
        ship.cannonballForce = 2500;
        ship.Cannonball = Prefab("Cannonball");
        ship.Cannonball.AddComponent<Cannonball>();
        ship.Cannonball.AddComponent<Rigidbody>();
        Box<BoxCollider>(ship.Cannonball, new Vector3(0.5f, 0.5f, 0.5f));
        Transform[] points = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            // Fire points sit at local x -3, 0, 3 and 6 (3i - 3), one unit up. Each is turned 180
            // degrees about y to face -z, back toward the player 20 away; the one at x 0 is Fire
            // Point 2.
            points[i] = Make("Fire Point " + (i + 1), new Vector3(3 * i - 3, 1, 0), ship.transform).transform;
            points[i].localRotation = Quaternion.Euler(0, 180, 0);
        }
        ship.firepointA = points[0];
        ship.firepointB = points[1];
        ship.firepointC = points[2];
        ship.firepointD = points[3];
        Make("MinigameQuit").AddComponent<MinigameQuit>();
    }

    // people walking into the player from behind, the water just past it, the restart zone far ahead
    static void Yeet()
    {
        // The player is a solid unit box with a Rigidbody at the origin, and the same body is
        // handed to Speedometer below.
        GameObject player = Make("Player", default, null, "Player");
        Rigidbody body = player.AddComponent<Rigidbody>();
        Box<BoxCollider>(player, new Vector3(1, 1, 1));
        for (int i = 0; i < 2; i++)
        {
            // People start at z -4 and -7, 3 apart, with velocity 5 along +z, so they approach the
            // player from behind.
            GameObject person = Make("YeetPeople " + (i + 1), new Vector3(0, 0, -4 - 3 * i));
            person.AddComponent<YeetPeople>();
            person.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
            Box<BoxCollider>(person, new Vector3(1, 1, 1));
        }
        // The water at z 3 is a solid box 20 wide along x, just past the player's far side at z
        // 0.5.
        Box<BoxCollider>(Make("Water", new Vector3(0, 0, 3)), new Vector3(20, 1, 1));
        GameObject speed = Make("Speedometer");
        speed.AddComponent<Text>();
        Serialized(speed.AddComponent<Speedometer>(), "rb", body);
        GameObject view = Make("Camera", new Vector3(0, 3, -6));
        view.AddComponent<Camera>();
        view.AddComponent<CameraController>().target = player.transform;
        // The restart zone at z 60 is a trigger 20 wide, 4 high and 2 deep.
        GameObject restart = Make("Restart Zone", new Vector3(0, 0, 60));
        restart.AddComponent<RestartSceneTrigger>();
        Box<BoxCollider>(restart, new Vector3(20, 4, 2), true);
    }

    // the zones to the player's right, 3 apart
    static void TargetRange()
    {
        // The score label starts at "Score: 0"; the Time label is the text that ScorePerSecond on
        // its own object writes to.
        Manager manager = Make("Manager").AddComponent<Manager>();
        manager.scoreText = Label("Score", null, "Score: 0");
        Text time = Label("Time", null);
        time.gameObject.AddComponent<ScorePerSecond>().scoreText = time;
        for (int i = 1; i <= 2; i++)
        {
            // Zones stand at x 3 and 6, each a 1 by 2 by 1 trigger; their popups are active root
            // labels reading "Zone 1" and "Zone 2".
            GameObject zone = Make("ShowScore " + i, new Vector3(3 * i, 0, 0));
            zone.AddComponent<ShowScore>().uiObject = Label("Popup " + i, null, "Zone " + i).gameObject;
            Box<BoxCollider>(zone, new Vector3(1, 2, 1), true);
        }
        Walker("Player", 5);
    }

    // crates ahead of the player; Hands is held in front of it
    static void PickUpScene()
    {
        PlayerController player = Walker("Player", 5);
        // Hands is a child one unit up and one ahead, so it moves with the player.
        Transform hands = Make("Hands", new Vector3(0, 1, 1), player.transform).transform;
        for (int i = 1; i <= 2; i++)
        {
            // Crates stand at (2, 0, 3) and (4, 0, 3), solid and with Rigidbodies, each given
            // Hands as its destination.
            GameObject crate = Make("Crate" + i, new Vector3(2 * i, 0, 3));
            Box<BoxCollider>(crate, new Vector3(1, 1, 1));
            crate.AddComponent<Rigidbody>();
            crate.AddComponent<PickUp>().theDest = hands;
        }
    }
}
