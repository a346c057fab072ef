using System;
using System.IO;
using UnityEngine;
using Xunit;

// PlayerPrefs and Time outlive a test: all stay in one class.
public class JobTests
{
    [Fact]
    public void MainMenu()
    {
        UIController_Menu menu = Program.Menu();
        menu.GameStart();
        menu.LevelSelected(4);
        Assert.False(menu.MenuPanel.activeSelf);
        Assert.True(menu.LevelSelectPanel.activeSelf && menu.LoadingPanel.activeSelf);
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void LevelStart()
    {
        // TargetReached starts at 5, so the expected 0 shows that the manager's Start cleared it;
        // WeaponSelect 3 is expected to show the third hero with a Bow.
        PlayerPrefs.SetInt("WeaponSelect", 3);
        PlayerPrefs.SetInt("TargetReached", 5);
        var (heroes, manager, ui) = Program.Level(11);
        manager.gameObject.SendMessage("Start");
        Assert.Same(heroes[2], ui.Player);
        // GetChild(1) is Head, because Program adds Body before Head.
        Assert.Same(heroes[2].transform.GetChild(1), manager.Rain.transform.parent);
        Assert.False(manager.cam.activeSelf);
        Assert.Equal(HeroCtrl.WeaponState.Bow, heroes[2].GetComponent<HeroCtrl>().weaponState);
        Assert.Equal(0, PlayerPrefs.GetInt("TargetReached"));
    }

    [Fact]
    public void NoWeaponSelectShowsTheFirstHeroUnarmedOutsideLevels11And13()
    {
        PlayerPrefs.SetInt("WeaponSelect", 0);
        var (heroes, manager, _) = Program.Level(12);
        Assert.Same(heroes[0].transform.GetChild(1), manager.Rain.transform.parent);
        Assert.Equal(HeroCtrl.WeaponState.Unarmed, heroes[0].GetComponent<HeroCtrl>().weaponState);
    }

    [Fact]
    public void InLevelControls()
    {
        UIController ui = Program.Level(11).ui;
        // Set to 0 first, so the 1 checked after OK cannot be left over from an earlier fact.
        Time.timeScale = 0;
        ui.gameObject.SendMessage("Start");
        ui.OK();
        Assert.True(Time.timeScale == 1 && ui.GetComponent<Timer>().allowTimer && !ui.ObjectivePanel.activeSelf);
        ui.Paused();
        Assert.True(ui.PausePanel.activeSelf && Time.timeScale == 0);
        ui.Resume();
        Assert.False(ui.PausePanel.activeSelf || Time.timeScale == 0);
        Animator animator = ui.Player.GetComponent<Animator>();
        ui.CrouchDown();
        // Crouch is checked only after Update has run, so the fact accepts the bool being set
        // during Update.
        ui.gameObject.SendMessage("Update");
        Assert.True(animator.GetBool("Crouch"));
        ui.CrouchUp();
        Assert.False(animator.GetBool("Crouch"));
    }

    [Fact]
    public void LevelEnd()
    {
        // Coins start at 0, so the 200 checked later is exactly what this run added.
        PlayerPrefs.SetInt("Coins", 0);
        UIController ui = Program.Level(2).ui;
        ui.LevelComplete();
        Assert.True(ui.CompletePanel.activeSelf && Time.timeScale == 0);
        // Reset between the calls, so the next assert proves LevelFail pauses on its own.
        Time.timeScale = 1;
        ui.LevelFail();
        Assert.True(ui.FailPanel.activeSelf && Time.timeScale == 0);
        ui.Restart();
        // Restart is expected to reload level 2; LoadLevel empties the scene, so no Player
        // remains.
        Assert.Null(GameObject.FindGameObjectWithTag("Player"));
        Assert.Equal(2, Application.loadedLevel);
        ui.Next();
        Assert.True(ui.Loading.activeSelf && Time.timeScale == 1 && PlayerPrefs.GetInt("Menu") == 1);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
        // Reloading 2 first makes Menu's switch to 0 visible.
        Application.LoadLevel(2);
        ui.Menu();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void UnlockOnlyFromTheHighestLevelAndOneInterstitialPerLevel()
    {
        PlayerPrefs.SetInt("LevelsUnlocked", 0);
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (int level in new[] { 1, 2, 1 })
        {
            Program.Menu().LevelSelected(level);
            UIController ui = Program.Level(level).ui;
            ui.gameObject.SendMessage("Start");
            ui.LevelComplete();
            ui.LevelFail();
        }
        // After levels 1, 2, 1, two are unlocked: replaying level 1 after level 2 neither adds a
        // third nor drops back to one.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
        // Split gives one more piece than there are matches, so 3 means one interstitial per
        // round, even though each round calls both LevelComplete and LevelFail.
        Assert.Equal(3, output.ToString().Split("interstitial").Length - 1);
    }

    [Fact]
    public void ShootingRange()
    {
        ShootingRange[] targets = Program.ShootingRange();
        for (int hit = 1; hit <= 15; hit++)
        {
            Program.Hit(targets[0]);
            // GetComponent gives null for hits 1 to 10; from the 11th hit on, the target has a
            // Rigidbody.
            Assert.Equal(hit > 10, targets[0].GetComponent<Rigidbody>() != null);
        }
        // Each Bullet made by Hit is expected to be gone from the scene.
        Assert.Null(GameObject.FindGameObjectWithTag("Bullet"));
        Assert.True(targets[0].GetComponent<Rigidbody>().isKinematic);
        // A fresh range, whose LoadLevel empties the scene and makes a new, hidden EndPoint.
        targets = Program.ShootingRange();
        for (int target = 0; target < 5; target++)
        {
            // Checked before each target's turn, so the EndPoint must stay hidden until all five
            // are done.
            Assert.False(targets[0].EndPoint.activeSelf);
            for (int hit = 0; hit < 11; hit++) Program.Hit(targets[target]);
        }
        Assert.True(targets[0].EndPoint.activeSelf);
    }

    [Fact]
    public void BarbedWire()
    {
        UnderTheWires wires = Program.BarbedWire();
        GameObject obj = wires.gameObject;
        obj.SendMessage("Start");
        Collider hero = wires.Player.GetComponent<Collider>();
        obj.SendMessage("OnTriggerEnter", hero);
        Assert.True(wires.barbBtn.activeSelf);
        wires.OnClickBarbWire();
        // A bullet entering and leaving must not change what the hero's entry and the click set
        // up.
        Collider bullet = Program.Collider("Bullet", "Bullet");
        obj.SendMessage("OnTriggerEnter", bullet);
        obj.SendMessage("OnTriggerExit", bullet);
        Animator animator = hero.GetComponent<Animator>();
        Assert.False(wires.barbBtn.activeSelf || wires.WiresCollider.enabled);
        Assert.Same(wires.animBarb, animator.runtimeAnimatorController);
        obj.SendMessage("OnTriggerEnter", hero);
        obj.SendMessage("OnTriggerExit", hero);
        Assert.False(wires.barbBtn.activeSelf || !wires.WiresCollider.enabled);
        Assert.Same(wires.animCombat, animator.runtimeAnimatorController);
    }

    [Fact]
    public void ShopTurnsTheShorterWay()
    {
        Shop_ui shop = Program.Shop().shop;
        shop.Start();
        Time.deltaTime = 0.5f;
        shop.RightBtnClicked();
        shop.RightBtnClicked();
        shop.Update();
        // A negative angle here shows the platform turned the shorter way rather than past 180
        // degrees.
        Assert.Equal(-60, shop.transform.eulerAngles.y);
        shop.LeftBtnClicked();
        shop.Update();
        Assert.Equal(30, shop.transform.eulerAngles.y);
    }

    [Fact]
    public void RewardedAd()
    {
        PlayerPrefs.SetInt("Coins", 10);
        Program.Shop().reward.OnRewardedComplete();
        // 10 plus 150 gives 160, so one completed rewarded ad adds 150 coins.
        Assert.Equal(160, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void CloudCam()
    {
        CloudCam cloudCam = Program.Shop().cloudCam;
        cloudCam.gameObject.SendMessage("OnPostRender");
        Assert.Equal(new Rect(0, 0, 16, 16), cloudCam.cloud_texture2d.pixelsApplied);
    }
}
