/*
 * Builds each scene of the game in memory and drives its scripts by direct calls and by
 * SendMessage, printing numbered lines that show what changed. Every scene method starts with
 * Application.LoadLevel, which empties the shared scene list, so FindGameObjectWithTag sees only
 * objects made after the latest load, while references already held stay usable. Main runs the
 * menu, a level, the shooting range, the barbed wire and the shop in that order. Its output
 * depends on static state that outlives each scene: PlayerPrefs, Time.timeScale and
 * Application.loadedLevel.
 */
using System;
using System.Linq;
using UnityEngine;

// Plays Unity's part: each scene method loads its level and builds that scene's objects, wiring the
// scripts' fields as the editor would; Main plays the game once through every job and prints it.
public static class Program
{
    /// <summary>
    /// The GameObject constructor adds the new object to the scene list, so it can be found by its
    /// tag until the next LoadLevel or Destroy; each call to Hit makes a fresh Bullet this way.
    /// </summary>
    public static Collider Collider(string name, string tag) => new GameObject(name) { tag = tag }.AddComponent<Collider>();

    // A bullet hits the target.
    public static void Hit(ShootingRange target) => target.gameObject.SendMessage("OnTriggerEnter", Collider("Bullet", "Bullet"));

    /// <summary>
    /// Panels that must start hidden are made inactive at once. FindGameObjectWithTag skips
    /// inactive objects, so a hidden object is not found by its tag either.
    /// </summary>
    static GameObject Hidden(string name)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(false);
        return obj;
    }

    public static UIController_Menu Menu()
    {
        // Loading first empties the scene, so only the menu's objects exist; the LevelEnd test
        // treats level 0 as the menu.
        Application.LoadLevel(0);
        UIController_Menu menu = new GameObject("Canvas").AddComponent<UIController_Menu>();
        // MenuPanel starts shown and the other two hidden; the MainMenu test expects GameStart and
        // LevelSelected to swap that.
        menu.MenuPanel = new GameObject("MenuPanel");
        menu.LevelSelectPanel = Hidden("LevelSelectPanel");
        menu.LoadingPanel = Hidden("LoadingPanel");
        return menu;
    }

    // Unity sends Awake as the scene loads; the UI's Player is the hero that Awake shows.
    public static (GameObject[] heroes, GameManager manager, UIController ui) Level(int level)
    {
        Application.LoadLevel(level);
        GameObject[] heroes = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // All three heroes carry the Player tag, and only the first starts active, so before
            // the manager runs, a Player lookup finds Hero1.
            GameObject hero = heroes[i] = new GameObject("Hero" + (i + 1)) { tag = "Player" };
            hero.SetActive(i == 0);
            hero.AddComponent<Animator>();
            hero.AddComponent<HeroCtrl>();
            // Body is added before Head, so GetChild(0) is Body and GetChild(1) is Head; the tests
            // expect Rain under GetChild(1), and Main reaches the hero through two parent steps.
            new GameObject("Body").transform.parent = hero.transform;
            new GameObject("Head").transform.parent = hero.transform;
        }
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        // The fields are set before Awake is sent, so Awake sees them; Start is left for the
        // caller to send.
        manager.Player = heroes;
        manager.cam = new GameObject("Camera");
        manager.Rain = new GameObject("Rain");
        manager.gameObject.SendMessage("Awake");
        UIController ui = new GameObject("Canvas").AddComponent<UIController>();
        ui.gameObject.AddComponent<Timer>();
        ui.PausePanel = Hidden("PausePanel");
        ui.CompletePanel = Hidden("CompletePanel");
        ui.FailPanel = Hidden("FailPanel");
        ui.ObjectivePanel = new GameObject("ObjectivePanel");
        ui.Loading = Hidden("Loading");
        // FindGameObjectWithTag returns the first active match in creation order, so if more than
        // one hero were active, the earliest would win.
        ui.Player = GameObject.FindGameObjectWithTag("Player");
        return (heroes, manager, ui);
    }

    // The files don't say which levels hold the range and the wires: here, levels 1 and 2.
    public static ShootingRange[] ShootingRange()
    {
        Application.LoadLevel(1);
        // One hidden EndPoint is shared by all five targets; the ShootingRange test expects it to
        // show only after every target has taken its hits.
        GameObject endPoint = Hidden("EndPoint");
        ShootingRange[] targets = new ShootingRange[5];
        for (int i = 0; i < 5; i++)
        {
            targets[i] = new GameObject("Target" + (i + 1)).AddComponent<ShootingRange>();
            targets[i].EndPoint = endPoint;
            // Start is sent after EndPoint is set, so Start already sees the EndPoint.
            targets[i].gameObject.SendMessage("Start");
        }
        return targets;
    }

    public static UnderTheWires BarbedWire()
    {
        Application.LoadLevel(2);
        UnderTheWires wires = new GameObject("BarbWires").AddComponent<UnderTheWires>();
        wires.animCombat = new RuntimeAnimatorController { name = "Combat" };
        wires.animBarb = new RuntimeAnimatorController { name = "Barb" };
        // The MeshCollider sits on the wires' own object; its enabled flag is what Main and the
        // test report as solid.
        wires.WiresCollider = wires.gameObject.AddComponent<MeshCollider>();
        wires.barbBtn = Hidden("BarbButton");
        // An active hero tagged Player, whose Animator starts on the Combat controller; the test
        // expects Barb while crawling and Combat again after the hero leaves.
        Collider("Hero", "Player").gameObject.AddComponent<Animator>().runtimeAnimatorController = wires.animCombat;
        return wires;
    }

    public static (Shop_ui shop, RewardScript reward, CloudCam cloudCam) Shop()
    {
        Application.LoadLevel(0);
        CloudCam cloudCam = new GameObject("CloudCamera").AddComponent<CloudCam>();
        cloudCam.cloud_texture2d = new Texture2D();
        return (new GameObject("Platform").AddComponent<Shop_ui>(), new GameObject("Reward").AddComponent<RewardScript>(), cloudCam);
    }

    public static void Main()
    {
        UIController_Menu menu = Menu();
        menu.GameStart();
        // Stored between the two menu calls, before the level loads; the LevelStart test ties this
        // key to which hero is shown and how it is armed.
        PlayerPrefs.SetInt("WeaponSelect", 2);
        menu.LevelSelected(11);
        Console.WriteLine($"1. {Shown(menu.MenuPanel, menu.LevelSelectPanel, menu.LoadingPanel)}; level {Application.loadedLevel}");

        // Loading level 11 empties the scene, so the menu's objects can no longer be found by tag,
        // though menu still holds them.
        var (_, manager, ui) = Level(11);
        manager.gameObject.SendMessage("Start");
        // Rain's parent is a hero's Head, so two parent steps reach the hero's name.
        Console.WriteLine($"2. {ui.Player.name} with {ui.Player.GetComponent<HeroCtrl>().weaponState}; rain in {manager.Rain.transform.parent.parent.gameObject.name}");
        ui.gameObject.SendMessage("Start");
        ui.OK();
        ui.Paused();
        Console.WriteLine($"3. paused: time {Time.timeScale}, {Shown(ui.ObjectivePanel, ui.PausePanel)}");
        ui.Resume();
        // Both are called in a row, so the print that follows can show more than one end panel.
        ui.LevelComplete();
        ui.LevelFail();
        Console.WriteLine($"4. {Shown(ui.PausePanel, ui.CompletePanel, ui.FailPanel)}; time {Time.timeScale}; coins {PlayerPrefs.GetInt("Coins")}; unlocked {PlayerPrefs.GetInt("LevelsUnlocked")}");
        ui.Next();
        Console.WriteLine($"   next: coins {PlayerPrefs.GetInt("Coins")}, {Shown(ui.Loading)}, time {Time.timeScale}, level {Application.loadedLevel}");

        ShootingRange[] targets = ShootingRange();
        foreach (ShootingRange target in targets)
        {
            // Eleven hits each; the test shows that ten leave a target without its Rigidbody.
            for (int hit = 0; hit < 11; hit++) Hit(target);
        }
        // All targets share one EndPoint, so index 0 stands for every target.
        Console.WriteLine($"5. {Shown(targets[0].EndPoint)}");

        UnderTheWires wires = BarbedWire();
        wires.gameObject.SendMessage("Start");
        Collider hero = wires.Player.GetComponent<Collider>();
        wires.gameObject.SendMessage("OnTriggerEnter", hero);
        wires.OnClickBarbWire();
        Console.WriteLine($"6. crawling: solid {wires.WiresCollider.enabled}, {hero.GetComponent<Animator>().runtimeAnimatorController.name}");
        wires.gameObject.SendMessage("OnTriggerExit", hero);
        Console.WriteLine($"   out: solid {wires.WiresCollider.enabled}, {hero.GetComponent<Animator>().runtimeAnimatorController.name}");

        var (shop, reward, cloudCam) = Shop();
        shop.Start();
        shop.LeftBtnClicked();
        Time.deltaTime = 0.5f;
        shop.Update();
        reward.OnRewardedComplete();
        cloudCam.gameObject.SendMessage("OnPostRender");
        Console.WriteLine($"7. shop angle {shop.transform.eulerAngles.y}\n8. coins {PlayerPrefs.GetInt("Coins")}\n9. pixels {cloudCam.cloud_texture2d.pixelsApplied}");
    }

    /// <summary>
    /// Lists only active objects, in argument order, joined by spaces. For example, with only the
    /// second and third active, it gives "shown: B C"; with none active, it gives just "shown: ".
    /// </summary>
    static string Shown(params GameObject[] objects) => "shown: " + string.Join(" ", objects.Where(obj => obj.activeSelf).Select(obj => obj.name));
}
