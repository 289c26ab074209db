// One test for each thing the game does, played through the scenes that the start builds.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the game through GameTest's helpers: each test saves any PlayerPrefs it needs before Boot,
/// drives the game with command strings given to Run (send, hit and frames), then checks which
/// objects are shown, their texts, Animator triggers and saved values. Time arithmetic in the
/// comments rests on Engine.Frame, which moves Time.time by timeScale / 60 each frame.
/// </summary>
public class FeatureTests : GameTest
{
    [Fact]
    public void EachScene_StartsAndRuns_WithNoError()
    {
        Boot();
        Run("frames 5", "send GameController dresserbutton", "frames 5", "send change gachabutton", "frames 5");
        Assert.Equal("Gacha", Scene);
        // Engine.Errors counts both exceptions in callbacks and SendMessage calls that find no
        // receiver, so zero means every send in this walk through the scenes found a method and
        // none threw.
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void Title_ShowsTheMenu_SavedCoinsAndHighScore_AndTheSavedLook()
    {
        PlayerPrefs.SetInt("coin", 50);
        PlayerPrefs.SetInt("highScore", 7);
        PlayerPrefs.SetInt("hf", 3);
        Boot();
        Assert.True(Shown("start") && Shown("dress") && Shown("gacha_btn") && Shown("rank"));
        Assert.False(Shown("bar") || Shown("nscore") || Shown("combo") || Shown("stop_btn") || Shown("playerattack_btn") || Shown("enemygenerator"));
        Assert.Equal("50G", Text("cointext"));
        Assert.Equal("TOP:7", Text("highScoreText"));
        Assert.Equal("head[3]", Get<SpriteRenderer>("headSprite").sprite.name);
        Assert.True(Shown("legL") && Shown("shadow"));
        // With Shown as the filter, this fails if any one of the six names is shown.
        Assert.DoesNotContain(new[] { "snake", "spider", "octpus", "bird", "horse", "shadow2" }, Shown);
        // Changing gf after boot and reloading checks that the look is read again from the saved
        // value and not kept from the first build.
        PlayerPrefs.SetInt("gf", 19);
        Run("send GameController Reload", "frames 2");
        Assert.True(Shown("horse") && Shown("shadow2"));
        Assert.False(Shown("legL") || Shown("shadow"));
    }

    [Fact]
    public void GameStart_ShowsTheHud_AndTurnsOnTheGeneratorsSetInTheSettings()
    {
        PlayerPrefs.SetInt("ENEMYFLAG2", 1);
        PlayerPrefs.SetInt("ENEMYFLAG5", 1);
        Boot();
        Run("send GameController GameStart", "frames 1");
        Assert.True(Shown("bar") && Shown("nscore") && Shown("combo") && Shown("stop_btn") && Shown("playerattack_btn"));
        Assert.False(Shown("start") || Shown("dress") || Shown("gacha_btn") || Shown("rank"));
        // Flags 2 and 5 are the only ones saved; these asserts fix which of the five generators
        // and the boss that choice turns on.
        Assert.True(Shown("enemygenerator") && Shown("enemygenerator3") && Shown("boss"));
        Assert.False(Shown("enemygenerator2") || Shown("enemygenerator4") || Shown("enemygenerator5"));
        Assert.Contains("delete", Triggers("logo"));
        Assert.Contains("start", Triggers("playersprite"));
    }

    [Fact]
    public void PlayerAttack_PlaysOneAttack_OnlyWhileSteeringAndAlive()
    {
        Boot();
        // The list is fetched once and read after later commands, so the test relies on Triggers
        // giving the Animator's own list, which grows as triggers fire.
        var attacks = Triggers("playersprite");
        Run("send player PlayerAttack");
        Assert.DoesNotContain(attacks, t => t.StartsWith("attack"));
        Run("send GameController GameStart", "send player PlayerAttack");
        Assert.Single(attacks, t => t == "attack1" || t == "attack2" || t == "attack3");
        // Once the player has been hit, a further attack adds no trigger, so exactly one attack
        // trigger stays in the list.
        Run("hit player enemy_zombiA", "send player PlayerAttack");
        Assert.Single(attacks, t => t.StartsWith("attack"));
    }

    [Fact]
    public void Generator_SpawnsEnemies_FasterInSplatterMode_AndStops()
    {
        Boot();
        Run("send GameController GameStart");
        bool spawned = false;
        // 320 frames at 1/60 s are about 5.3 s of game time, longer than the 3 s upper bound of
        // the normal interval checked below, so a spawn is expected inside the loop.
        for (int i = 0; i < 320 && !spawned; i++)
        {
            Run("frames 1");
            spawned = Engine.Live().Any(o => o.name.EndsWith("(Clone)"));
        }
        Assert.True(spawned);
        var generator = Get<EnemyGenerator>("enemygenerator");
        Run("send enemygenerator splattermode");
        Assert.Equal((0.05f, 0.1f), (generator.min, generator.max));
        Run("send enemygenerator normalmode");
        Assert.Equal((0.1f, 3f), (generator.min, generator.max));
        // 400 frames, about 6.7 s, must be enough both for no new enemy to appear and for every
        // clone already spawned to be gone.
        Run("send enemygenerator generatstop", "frames 400");
        Assert.DoesNotContain(Engine.Live(), o => o.name.EndsWith("(Clone)"));
    }

    [Fact]
    public void WeaponHit_KillsAnEnemy_AndRaisesScoreComboAndGauge()
    {
        PlayerPrefs.SetInt("ENEMYFLAG1", 1);
        Boot();
        Run("send GameController GameStart");
        var zombie = Spawn("ZombiA");
        Run("hit ZombiA(Clone) weapon", "frames 1");
        Assert.Equal("1", Text("scoreText"));
        Assert.Equal("1combo", Text("combotext"));
        Assert.Equal("1%", Text("gagetext"));
        Assert.Contains(zombie.transform.Find("enemysprite").GetComponent<Animator>().triggers, t => t.StartsWith("dead_knock"));
        // A dying enemy hit again is not killed again.
        Run("hit ZombiA(Clone) weapon", "frames 1");
        Assert.Equal("1", Text("scoreText"));
        int score = 1;
        // Each other kind comes from its own generator and is hit twice in one Run; the score
        // rising by exactly one per kind (2, 3, 4) shows the second hit is ignored for every kind,
        // as for the zombie.
        foreach (var (kind, generator) in new[] { ("dogA", "enemygenerator"), ("EnemyA", "enemygenerator2"), ("Enemy", "enemygenerator2") })
        {
            Spawn(kind, generator);
            Run("hit " + kind + "(Clone) weapon", "hit " + kind + "(Clone) weapon", "frames 1");
            Assert.Equal((++score).ToString(), Text("scoreText"));
        }
    }

    [Fact]
    public void ComboOfTen_GivesTierD_Bonus_RankEffect_ColourAndUnlock()
    {
        Boot();
        Run("send GameController GameStart");
        Spawn("ZombiA");
        var score = Get<Score>("Score");
        // With combo at 9, the next kill is the tenth, the count the test name ties to tier D.
        score.combo = 9;
        Run("hit ZombiA(Clone) weapon", "frames 1");
        Assert.Equal("Bonus!×125%", Text("bonustext"));
        Assert.True(Shown("rankeff"));
        Assert.Equal("effimage[0]", Get<Image>("rankeff").sprite.name);
        Assert.Contains("rank_d", Triggers("rankeff"));
        Assert.Equal(new Color(0.25f, 0.5f, 1f, 1f), Get<Image>("gagecolor").color);
        Assert.True(Shown("enemygenerator2"));
        Assert.Equal(1, PlayerPrefs.GetInt("ENEMYRELEASE1"));
    }

    [Fact]
    public void WeaponContact_ShakesTheCamera_AndAMissEndsTheCombo()
    {
        Boot();
        // The trigger touching an enemy is enough to shake the camera with shake2; the miss flag
        // is set only later, by AnimationEnd.
        Run("send GameController GameStart", "hit ChildColliderTrigger enemy_zombiA");
        Assert.Contains("shake2", Triggers("MainCamera"));
        var bools = Get<Animator>("playersprite").bools;
        Assert.False(bools["miss"]);
        Run("send ChildColliderTrigger AnimationEnd");
        Assert.True(bools["miss"]);
        // The combo is raised to 12 so that MissAnimation's reset to 0 can be seen.
        Get<Score>("Score").combo = 12;
        Run("send ChildColliderTrigger MissAnimation", "frames 1");
        Assert.Equal("0combo", Text("combotext"));
    }

    [Fact]
    public void FullGauge_StopsTimeForTheCutIn_ThenSplatterMode_ThenNormalModeThreeSecondsLater()
    {
        Boot();
        Run("send GameController GameStart");
        Spawn("ZombiA");
        var score = Get<Score>("Score");
        var generator = Get<EnemyGenerator>("enemygenerator");
        // 99.5 is just short of full, so the single kill below must push the gauge over and start
        // the cut-in, after which the gauge is back at 0.
        score.gage = 99.5f;
        Run("hit ZombiA(Clone) weapon", "frames 1");
        Assert.True(Shown("cutin"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, score.gage);
        Assert.False(Shown("stop_btn"));
        Run("send cutin OnAnimationFinish");
        Assert.False(Shown("cutin"));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("effectPrefab") && Shown("stop_btn"));
        Assert.Equal(0.1f, generator.max);
        // At 1/60 s per frame, 175 frames are about 2.92 s, still inside the three seconds of
        // splatter mode, and 10 more reach about 3.08 s, past it, so max goes from 0.1 back to 3.
        Run("frames 175");
        Assert.Equal(0.1f, generator.max);
        Run("frames 10");
        Assert.Equal(3f, generator.max);
    }

    [Fact]
    public void Death_FlashesAndShakes_GameOverStopsTheRunAndSaves_ThenTheResultButtons()
    {
        PlayerPrefs.SetInt("First_play", 1);
        Boot();
        StartAndDie();
        Assert.Contains("dead", Triggers("playersprite"));
        Assert.Contains("shake", Triggers("MainCamera"));
        Assert.NotNull(GameObject.Find("Flash"));
        // Range(1, 5) maps 1 to enemygenerator and 2 to 5 to enemygenerator2 to enemygenerator5,
        // so none of the five may be shown.
        Assert.DoesNotContain(Enumerable.Range(1, 5), i => Shown(i == 1 ? "enemygenerator" : "enemygenerator" + i));
        Assert.False(Shown("combo") || Shown("bar") || Shown("stop_btn") || Shown("playerattack_btn") || Shown("get_text"));
        Assert.True(Shown("continue_btn") && Shown("etc_btn") && Shown("highscore") && Shown("shere_btn"));
        // Reading PlayerPrefs.txt under DataPath, and not calling PlayerPrefs.GetInt, checks that
        // the save reached the file as one line holding deadcnt, i and 1 separated by tabs.
        Assert.Contains("deadcnt\ti\t1", File.ReadAllLines(Path.Combine(DataPath, "PlayerPrefs.txt")));
    }

    [Fact]
    public void RewardScreen_ShowsTheGetButton_ThenTheMessageAndItem()
    {
        Boot();
        StartAndDie();
        Assert.True(Shown("get_text"));
        Assert.False(Shown("get_btn") || Shown("get_text2") || Shown("item_name"));
        // Get_btn2 only reveals the get button; Get_btn then shows the message and the item, here
        // get_item[11].
        Run("send get_text Get_btn2");
        Assert.True(Shown("get_btn"));
        Run("send get_text Get_btn");
        Assert.True(Shown("get_text2") && Shown("item_name"));
        Assert.Equal("Thank you for playing! +100G for you!", Text("get_text2"));
        Assert.Equal("get_item[11]", Get<SpriteRenderer>("GetSprite").sprite.name);
    }

    [Fact]
    public void StopButton_PausesTime_AndPlaybackResumes()
    {
        Boot();
        Run("send GameController GameStart", "send GameController stopbutton");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("playback_btn"));
        Assert.False(Shown("playerattack_btn"));
        // With timeScale 0, Engine.Frame's step of timeScale / 60 is 0, so ten frames leave
        // Time.time exactly where it was.
        float time = Time.time;
        Run("frames 10");
        Assert.Equal(time, Time.time);
        Run("send GameController playback");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("playback_btn"));
        Assert.True(Shown("playerattack_btn"));
    }

    [Fact]
    public void SceneButtons_ReloadAndSwitchScenes()
    {
        Boot();
        // The 5 points scored before Reload must not survive it: the reloaded scene shows 0 and
        // the title menu again.
        Run("send GameController GameStart", "send Score AddPoint 5", "send GameController Reload", "frames 2");
        Assert.Equal("0", Text("scoreText"));
        Assert.True(Shown("start"));
        Run("send GameController dresserbutton", "frames 1");
        Assert.Equal("Dresser", Scene);
        Run("send change backbutton", "frames 1");
        Assert.Equal("Play", Scene);
        Run("send GameController gachabutton", "frames 1");
        Assert.Equal("Gacha", Scene);
        // The gacha's back button goes to Dresser although Gacha was opened from Play, and
        // Back_dresser leads to Play, so these targets do not depend on where the player came
        // from.
        Run("send gacha backbutton", "frames 1");
        Assert.Equal("Dresser", Scene);
        Run("send DresserController Gacha_btn", "frames 1", "send GachaController Back_dresser", "frames 1");
        Assert.Equal("Play", Scene);
    }

    [Fact]
    public void Share_TakesAScreenshot_ThenSharesItsPath()
    {
        var path = Path.Combine(DataPath, "screenShot.png");
        // The old file is deleted first, so the read below succeeds only on a screenshot made in
        // this run.
        File.Delete(path);
        Boot();
        Run("send GameController OnPushShare", "frames 1");
        var png = File.ReadAllBytes(path);
        // The first four bytes are the PNG signature, and bytes 16 to 19 hold the image width
        // big-endian, so bytes 18 and 19 give its low 16 bits: 1136 = 4 × 256 + 112.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
        Assert.Equal(1136, png[18] << 8 | png[19]);
        Assert.Contains("share: \"abcdefg\" http " + path + " (image there)", Log);
    }

    [Fact]
    public void RewardedAd_AddsThirtyToNinetyNineCoins_ToTheSavedCount()
    {
        PlayerPrefs.SetInt("coin", 10);
        Boot();
        Run("send Score AddCoin 5", "send UnityAdsExample ShowRewardedAd");
        // The CoinGet text must equal the whole rise in the saved count, so the test also requires
        // that AddCoin 5 leaves the saved count unchanged and only the ad's 30 to 99 reaches it.
        int gain = PlayerPrefs.GetInt("coin") - 10;
        Assert.InRange(gain, 30, 99);
        Assert.Equal(gain + "G GET!", Text("CoinGet"));
        Assert.True(Shown("CoinGet_eff"));
        Assert.False(Shown("shere_btn"));
        Assert.Contains("Coinplay", Triggers("CoinGet_image"));
    }

    [Fact]
    public void Settings_LockedTogglesStayOff_UnlockedOnesFlip_AndOkSavesTheFlags()
    {
        PlayerPrefs.SetInt("ENEMYRELEASE2", 1);
        PlayerPrefs.SetInt("ENEMYRELEASE3", 1);
        PlayerPrefs.SetInt("ENEMYFLAG3", 1);
        Boot();
        Run("send GameController config_btn");
        Assert.True(Shown("config_window"));
        Assert.False(Shown("start") || Shown("gacha_btn") || Shown("rank") || Shown("dress") || Shown("coin"));
        // Without ENEMYRELEASE1 the first toggle is locked: it cannot be used and shows its n
        // image.
        Assert.False(Get<Toggle>("toggle1").interactable);
        Assert.True(Shown("toggle1n") && !Shown("toggle1y"));
        var settings = Get<config>("config_window");
        Assert.True(Get<Toggle>("toggle3").isOn && settings.enemyflag_c);
        // Of the three clicks, the locked toggle stays off, the released toggle2 turns on, and
        // toggle3, which started on from ENEMYFLAG3, turns off; config's flags follow.
        Run("send toggle1 OnPointerClick", "send toggle2 OnPointerClick", "send toggle3 OnPointerClick");
        Assert.False(Get<Toggle>("toggle1").isOn);
        Assert.True(Get<Toggle>("toggle2").isOn && settings.enemyflag_b);
        Assert.False(Get<Toggle>("toggle3").isOn || settings.enemyflag_c);
        Run("send config_window flag_ok");
        // flag_ok writes the toggle states, so the saved flags become 0, 1, 0 and the earlier
        // ENEMYFLAG3 of 1 is overwritten.
        Assert.Equal((0, 1, 0), (PlayerPrefs.GetInt("ENEMYFLAG1"), PlayerPrefs.GetInt("ENEMYFLAG2"), PlayerPrefs.GetInt("ENEMYFLAG3")));
        Assert.False(Shown("config_window"));
        Assert.True(Shown("start") && Shown("gacha_btn") && Shown("rank") && Shown("dress") && Shown("coin"));
    }

    [Fact]
    public void Boss_Arrives_Attacks_TakesDamage_AndItsDeathGivesTheBestPlayerReward()
    {
        PlayerPrefs.SetInt("ENEMYFLAG5", 1);
        PlayerPrefs.SetInt("First_play", 1);
        Boot();
        Run("send GameController GameStart", "frames 1");
        Assert.Contains("arrivalplay", Triggers("arrival"));
        // 1441 frames at 1/60 s are just over 24 s of game time, after which both attack triggers
        // must have fired.
        Run("frames 1441");
        Assert.Contains("attack1", Triggers("bosssprite"));
        Assert.Contains("attack2", Triggers("bosssprite"));
        Run("send bosssprite attack1", "send bosssprite attack2", "frames 7");
        Assert.Single(Engine.Live(), o => o.name == "lance(Clone)");
        Assert.Equal(2, Engine.Live().Count(o => o.name == "shot(Clone)"));
        // Each projectile is hit twice, yet each Animator must end with only its one dead trigger.
        Run("hit shot(Clone) player", "hit shot(Clone) weapon", "hit lance(Clone) enemy_zombiA", "hit lance(Clone) weapon");
        Assert.Equal(new[] { "shot_dead" }, Get<Animator>("shot(Clone)").triggers);
        Assert.Equal(new[] { "lance_dead" }, Get<Animator>("lance(Clone)").triggers);
        var master = Get<boss>("boss");
        // life is lowered to 2 so that the hits after attackline1 reach both the damage and the
        // death triggers in one Run.
        master.life = 2;
        Run("hit boss attackline1", "hit boss weapon", "hit boss weapon", "hit boss weapon", "frames 1");
        Assert.Contains("boss_damage", Triggers("bosssprite"));
        Assert.Contains("boss_dead", Triggers("bosssprite"));
        Assert.True(master.FlagSS);
        Assert.Equal("666G", Text("cointext"));
        Run("send bosssprite dead");
        Assert.False(Shown("boss"));
        // After the boss kill has set FlagSS, the next player death must award Succubus and save
        // Head_flag18.
        Run("hit player enemy_zombiA", "frames 1");
        Assert.Equal("Succubus", Text("item_name"));
        Assert.Equal(1, PlayerPrefs.GetInt("Head_flag18"));
    }

    [Fact]
    public void Scrolling_SlowAtTheTitle_NormalInARun_AndTheFrontOnItsSortingLayer()
    {
        Boot();
        var offset = Get<Renderer>("scrollspeed").sharedMaterial;
        // Offsets are Mathf.Repeat(Time.time × speed, 1), compared to 5 decimals: speed 0.01 at
        // the title, 0.05 for the background in a run and 0.1 for the front; at Time.time 30 the
        // run offset is 1.5, which wraps to 0.5.
        Assert.Equal(Mathf.Repeat(Time.time * 0.01f, 1), offset.GetTextureOffset("_MainTex").x, 5);
        Run("send GameController GameStart", "frames 1");
        Assert.Equal(Mathf.Repeat(Time.time * 0.05f, 1), offset.GetTextureOffset("_MainTex").x, 5);
        Assert.Equal(Mathf.Repeat(Time.time * 0.1f, 1), Get<Renderer>("Frontground").sharedMaterial.GetTextureOffset("_MainTex").x, 5);
        Assert.Equal("frontBG", Get<Renderer>("Frontground").sortingLayerName);
        Assert.Equal("frontBG", Get<Renderer>("sortingchange").sortingLayerName);
    }

    [Fact]
    public void Camera_LetterboxesATallerScreen_AndTheClashFlashFadesAway()
    {
        Boot(1024, 768);
        var rect = Camera.main.rect;
        Assert.Equal(0f, rect.x);
        // A 1024 × 768 screen gets a centred viewport about 0.751 high, so the bars above and
        // below are each (1 − 0.751) / 2 ≈ 0.124; precision 3 compares after rounding to three
        // places.
        Assert.Equal(0.124f, rect.y, 3);
        Assert.Equal(0.751f, rect.height, 3);
        // The flash must still exist after 29 frames, about 0.48 s, and be gone after 31, about
        // 0.52 s.
        Run("send MainCamera Clash", "frames 29");
        Assert.Contains("shake", Triggers("MainCamera"));
        Assert.NotNull(GameObject.Find("Flash"));
        Run("frames 2");
        Assert.Null(GameObject.Find("Flash"));
    }

    [Fact]
    public void HudGauge_SliderAndBarFollowTheGauge()
    {
        Boot();
        Run("send GameController GameStart", "frames 1");
        Get<Score>("Score").gage = 25;
        Run("frames 1");
        // A gauge of 25 out of 100 gives a slider value of 0.25 and a bar 300 wide.
        Assert.Equal(0.25f, Get<Slider>("Slider").value);
        Assert.Equal(300f, Get<RectTransform>("bargage").sizeDelta.x);
    }

    [Fact]
    public void Effects_ParticlesHideWhenDone_ArrivalLogoAndRankPlay()
    {
        Boot();
        Assert.True(Shown("effectPrefab"));
        // 300 frames are 5 s at 1/60 s, and by then the particle object must have hidden itself.
        Run("frames 300");
        Assert.False(Shown("effectPrefab"));
        Run("send logo set", "send GameController GameStart", "send Score AddPoint 20", "frames 2");
        Assert.Contains("start", Triggers("logo"));
        Assert.Contains("arrivalplay", Triggers("arrival"));
        Assert.False(Shown("rank"));
        // rank stays hidden through the run start and a score of 20, and shows only once
        // Rank.SetActive(true) is called directly.
        Get<Rank>("rank").SetActive(true);
        Assert.True(Shown("rank"));
    }

    [Fact]
    public void Dresser_BrowsesParts_LockedOnesBlackAndUnnamed_OkSavesTheLook()
    {
        PlayerPrefs.SetInt("Head_flag19", 1);
        PlayerPrefs.SetInt("Weapon_flag16", 1);
        Boot();
        Run("send GameController dresserbutton", "frames 2");
        Assert.True(Shown("ok_btn") && !Shown("ng_btn"));
        Assert.Equal("Princess", Text("HeadText"));
        // One step on each part lands on locked choices, which are drawn black and named ????,
        // swap OK for NG, and still show the horse.
        Run("send change HeadChangeF", "send change ArmChangeF", "send change BodyChangeB", "send change LegChangeB", "frames 1");
        Assert.Equal(new Color(0, 0, 0, 1), Get<SpriteRenderer>("headSprite").color);
        Assert.Equal(new[] { "????" }, new[] { "HeadText", "ArmText", "BodyText", "LegText" }.Select(Text).Distinct());
        Assert.True(Shown("horse"));
        Assert.Equal(new Color(0, 0, 0, 1), Get<SpriteRenderer>("horse01Sprite").color);
        Assert.True(!Shown("ok_btn") && Shown("ng_btn"));
        // Stepping back onto unlocked choices brings back white and the OK button.
        Run("send change HeadChangeB", "send change HeadChangeB", "send change ArmChangeB", "send change BodyChangeF", "send change LegChangeF");
        for (int i = 0; i < 4; i++) Run("send change WeaponChangeB");
        Run("frames 1");
        Assert.Equal(("Sister", "Queen Rod", "Gauntlet"), (Text("HeadText"), Text("WeaponText"), Text("ArmText")));
        Assert.Equal(Color.white, Get<SpriteRenderer>("headSprite").color);
        Assert.True(Shown("ok_btn"));
        Run("send change okbutton", "frames 1");
        Assert.Equal("Play", Scene);
        Assert.Equal((19, 16, 2), (PlayerPrefs.GetInt("hf"), PlayerPrefs.GetInt("wf"), PlayerPrefs.GetInt("at")));
        Assert.Equal("head[19]", Get<SpriteRenderer>("headSprite").sprite.name);
        // initialization puts back the saved look, which OK then keeps.
        Run("send GameController dresserbutton", "frames 2", "send change HeadChangeF", "send change initialization", "send change okbutton");
        Assert.Equal(19, PlayerPrefs.GetInt("hf"));
    }

    [Fact]
    public void Gacha_SpendsThirtyCoins_KeepsTheDrawnItem_AndOpensTheCoffin()
    {
        PlayerPrefs.SetInt("coin", 40);
        Boot();
        Run("send GameController gachabutton", "frames 2");
        Assert.True(Shown("GachaOK_btn") && !Shown("GachaNG_btn"));
        Assert.Equal("40G", Text("cointext"));
        Run("send GachaController Gacha", "frames 1");
        // A draw costs 30: 40G drops to 10G, both on screen and in the saved count.
        Assert.Equal("10G", Text("cointext"));
        Assert.Equal(10, PlayerPrefs.GetInt("coin"));
        // Trim strips the letters and brackets of item[N] from both ends, leaving N; N / 20 picks
        // the part and N % 20 the two-digit flag, so item 47 would need Arm_flag07.
        int item = int.Parse(Get<SpriteRenderer>("itemSprite").sprite.name.Trim('i', 't', 'e', 'm', '[', ']'));
        var part = new[] { "Head", "Body", "Arm", "Leg", "Weapon" }[item / 20];
        Assert.Equal(1, PlayerPrefs.GetInt(part + "_flag" + (item % 20).ToString("00")));
        Assert.NotEqual("", Get<Text>("gacha_text").text);
        Assert.True(Shown("new_text"));
        Assert.Contains("open", Triggers("coffin"));
        Assert.False(Shown("back_btn") || Shown("GachaOK_btn") || Shown("GachaNG_btn"));
        Run("send coffin gacha_text", "send coffin gachaEnd", "send GachaController Close");
        Assert.True(Shown("gacha_btn") && Shown("reload_btn") && Shown("close_text"));
        Run("send GachaController Reload", "frames 1");
        // With 10 coins left, less than the 30 a draw costs, the reloaded screen offers NG instead
        // of OK.
        Assert.True(Shown("GachaNG_btn") && !Shown("GachaOK_btn"));
        // ResetFlags clears every flag before playgacha, so the single true flag afterwards is the
        // one this draw set.
        FlagManager.Instance.ResetFlags();
        Run("send gacha playgacha", "send GachaController Back_dresser", "frames 1");
        Assert.Single(FlagManager.Instance.flags, f => f);
        FlagManager.Instance.ResetFlags();
        Assert.DoesNotContain(true, FlagManager.Instance.flags);
    }
}
