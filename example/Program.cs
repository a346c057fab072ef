using System;
using UnityEngine;

// Plays Unity's part: each scene method loads its level and builds that scene's objects, wiring the
// scripts' fields as the editor would; Main plays the game once through every job and prints it.
public static class Program
{
    // An object that can touch a trigger, such as a bullet or a hero.
    public static Collider Collider(string name, string tag)
    {
        return new GameObject(name) { tag = tag }.AddComponent<Collider>();
    }

    static GameObject Hidden(string name)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(false);
        return obj;
    }

    public static UIController_Menu Menu()
    {
        Application.LoadLevel(0);
        UIController_Menu menu = new GameObject("Canvas").AddComponent<UIController_Menu>();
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
            heroes[i] = new GameObject("Hero" + (i + 1)) { tag = "Player" };
            heroes[i].SetActive(i == 0);
            heroes[i].AddComponent<Animator>();
            heroes[i].AddComponent<HeroCtrl>();
            new GameObject("Body").transform.parent = heroes[i].transform;
            new GameObject("Head").transform.parent = heroes[i].transform;
        }
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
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
        ui.Player = GameObject.FindGameObjectWithTag("Player");
        return (heroes, manager, ui);
    }

    // The files don't say which levels hold the range and the wires: here, levels 1 and 2.
    public static Shootingange[] ShootingRange()
    {
        Application.LoadLevel(1);
        GameObject endPoint = Hidden("EndPoint");
        Shootingange[] targets = new Shootingange[5];
        for (int i = 0; i < 5; i++)
        {
            targets[i] = new GameObject("Target" + (i + 1)).AddComponent<Shootingange>();
            targets[i].EndPoint = endPoint;
        }
        return targets;
    }

    public static UnderTheWires BarbedWire()
    {
        Application.LoadLevel(2);
        UnderTheWires wires = new GameObject("BarbWires").AddComponent<UnderTheWires>();
        wires.animCombat = new RuntimeAnimatorController { name = "Combat" };
        wires.animBarb = new RuntimeAnimatorController { name = "Barb" };
        wires.WiresCollider = wires.gameObject.AddComponent<MeshCollider>();
        wires.barbBtn = Hidden("BarbButton");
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
        Console.WriteLine($"1. shown: menu {menu.MenuPanel.activeSelf}, level select {menu.LevelSelectPanel.activeSelf}");
        PlayerPrefs.SetInt("WeaponSelect", 2);
        menu.LevelSelected(11);
        Console.WriteLine($"   shown: loading {menu.LoadingPanel.activeSelf}; level {Application.loadedLevel}");

        var (_, manager, ui) = Level(11);
        manager.gameObject.SendMessage("Start");
        Transform rain = manager.Rain.transform;
        Console.WriteLine($"2. hero {ui.Player.name} with {ui.Player.GetComponent<HeroCtrl>().weaponState}; rain in {rain.parent.parent.gameObject.name} at {rain.localPosition}; cam on {manager.cam.activeSelf}; TargetReached {PlayerPrefs.GetInt("TargetReached")}");

        ui.gameObject.SendMessage("Start");
        ui.OK();
        Console.WriteLine($"3. time {Time.timeScale}; shown: objective {ui.ObjectivePanel.activeSelf}; timer runs {ui.GetComponent<Timer>().allowTimer}");
        ui.Paused();
        Console.WriteLine($"   paused: time {Time.timeScale}; shown: pause {ui.PausePanel.activeSelf}");
        ui.Resume();
        ui.CrouchDown();
        ui.gameObject.SendMessage("Update");
        Console.WriteLine($"   resumed: time {Time.timeScale}; shown: pause {ui.PausePanel.activeSelf}; crouching {ui.Player.GetComponent<Animator>().GetBool("Crouch")}");

        ui.LevelComplete();
        ui.LevelFail();
        Console.WriteLine($"4. shown: complete {ui.CompletePanel.activeSelf}, fail {ui.FailPanel.activeSelf}; time {Time.timeScale}; coins {PlayerPrefs.GetInt("Coins")}; levels unlocked {PlayerPrefs.GetInt("LevelsUnlocked")}");
        ui.Restart();
        Console.Write($"   restart: level {Application.loadedLevel}");
        ui.Next();
        Console.WriteLine($"; next: coins {PlayerPrefs.GetInt("Coins")}; shown: loading {ui.Loading.activeSelf}; time {Time.timeScale}; level {Application.loadedLevel}");

        Shootingange[] targets = ShootingRange();
        foreach (Shootingange target in targets)
        {
            for (int hit = 0; hit < 11; hit++) target.gameObject.SendMessage("OnTriggerEnter", Collider("Bullet", "Bullet"));
        }
        Console.WriteLine($"5. first target: hits {targets[0].totalHit}, fallen and frozen {targets[0].GetComponent<Rigidbody>().isKinematic}; end point shown {targets[0].EndPoint.activeSelf}");

        UnderTheWires wires = BarbedWire();
        wires.gameObject.SendMessage("Start");
        Collider hero = wires.Player.GetComponent<Collider>();
        wires.gameObject.SendMessage("OnTriggerEnter", hero);
        Console.WriteLine($"6. in: button shown {wires.barbBtn.activeSelf}, wires solid {wires.WiresCollider.enabled}");
        wires.OnClickBarbWire();
        Console.WriteLine($"   crawl: button shown {wires.barbBtn.activeSelf}, wires solid {wires.WiresCollider.enabled}, animator {hero.GetComponent<Animator>().runtimeAnimatorController.name}");
        wires.gameObject.SendMessage("OnTriggerExit", hero);
        Console.WriteLine($"   out: button shown {wires.barbBtn.activeSelf}, wires solid {wires.WiresCollider.enabled}, animator {hero.GetComponent<Animator>().runtimeAnimatorController.name}");

        var (shop, reward, cloudCam) = Shop();
        shop.Start();
        shop.LeftBtnClicked();
        Time.deltaTime = 0.5f;
        shop.Update();
        Console.WriteLine($"7. shop angle after Left: {shop.transform.eulerAngles.y}");

        PlayerPrefs.SetInt("Coins", 0);
        reward.OnRewardedComplete();
        cloudCam.gameObject.SendMessage("OnPostRender");
        Console.WriteLine($"8. coins after a rewarded ad: {PlayerPrefs.GetInt("Coins")}\n9. cloud pixels applied: {cloudCam.cloud_texture2d.pixelsApplied}");
    }
}
