// The rules that the game's features rest on: combo tiers, gauge, rewards, gacha, letterbox and ZombiA's hits.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : GameTest
{
    [Theory]
    [InlineData(30, "Bonus!×150%", 1, "enemygenerator3", "ENEMYRELEASE2", 1.5f)]
    [InlineData(50, "Bonus!×170%", 2, "enemygenerator4", "ENEMYRELEASE3", 1.7f)]
    [InlineData(100, "Bonus!×190%", 3, "enemygenerator5", "ENEMYRELEASE4", 1.9f)]
    [InlineData(300, "Bonus!×250%", 4, "boss", "ENEMYRELEASE5", 2.5f)]
    public void ComboTier_SetsBonusRankSprite_UnlocksOnce_AndScalesTheGauge(int combo, string bonus, int sprite, string unlocked, string release, float factor)
    {
        // Boot only builds the game, so GameStart must be sent before the Score component is read
        // and changed.
        Boot();
        Run("send GameController GameStart");
        var score = Get<Score>("Score");
        // Combo is written straight onto the component, and each new value is only checked after a
        // frame is run; the test passes through combo 10 before jumping to the tier value.
        score.combo = 10;
        Run("frames 1");
        score.combo = combo;
        Run("frames 1");
        Assert.Equal(bonus, Text("bonustext"));
        Assert.Equal("effimage[" + sprite + "]", Get<Image>("rankeff").sprite.name);
        Assert.True(Shown(unlocked));
        Assert.Equal(1, PlayerPrefs.GetInt(release));
        // The gauge is read right before AddGage so the check measures only that call: in the 50
        // row, 10 × 1.7 should add 17, compared to three decimal places.
        float gage = score.gage;
        Run("send Score AddGage 10");
        Assert.Equal(gage + 10 * factor, score.gage, 3);
    }

    [Fact]
    public void ComboBackToZero_DropsTheBonus_TheRankEffectAndTheMultiplier()
    {
        Boot();
        Run("send GameController GameStart");
        var score = Get<Score>("Score");
        score.combo = 10;
        // With the combo ended, AddGage 10 from a fresh start leaves the gauge at exactly 10,
        // which shows the multiplier is back to 1.
        Run("frames 1", "send Score EndCombo", "frames 1", "send Score AddGage 10");
        Assert.Equal("", Text("bonustext"));
        Assert.False(Shown("rankeff"));
        Assert.Equal(10f, score.gage);
        // The gauge colour is also expected back at this light blue once the combo drops.
        Assert.Equal((Color)new Color32(100, 200, 255, 255), Get<Image>("gagecolor").color);
    }

    [Fact]
    public void ScoreThresholds_SwitchOnTheGeneratorsUpToTheScoreReached()
    {
        Boot();
        // Sixty points and one frame switch on generators 2 and 3, while 4, 5 and the boss stay
        // off.
        Run("send GameController GameStart", "send Score AddPoint 60", "frames 1");
        Assert.True(Shown("enemygenerator2") && Shown("enemygenerator3"));
        Assert.False(Shown("enemygenerator4") || Shown("enemygenerator5") || Shown("boss"));
    }

    [Fact]
    public void GaugeAboveOneHundred_ShowsAnEmptySlider()
    {
        Boot();
        // The gauge is set without GameStart; at 104 the slider reads 0 while the text still shows
        // 104%.
        Get<Score>("Score").gage = 104;
        Run("frames 1");
        Assert.Equal(0f, Get<Slider>("Slider").value);
        Assert.Equal("104%", Text("gagetext"));
    }

    [Fact]
    public void GameOver_GrantsFirstPlayFirst_OneRewardAGameOver_EachOnlyOnce()
    {
        // With deadcnt at 99 this game over is the hundredth death, yet the first-play reward
        // wins: the gacha message, 100 coins and Head_flag01 left at 0.
        PlayerPrefs.SetInt("deadcnt", 99);
        Boot();
        StartAndDie();
        Assert.Equal("You can play Gacha", Text("item_name"));
        Assert.Equal(0, PlayerPrefs.GetInt("Head_flag01"));
        Assert.Equal(100, PlayerPrefs.GetInt("coin"));
        Assert.False(Shown("continue_btn"));
        // Reload and a frame go between games so each StartAndDie begins from a fresh scene with
        // the saved data kept.
        Run("send GameController Reload", "frames 1");
        StartAndDie();
        Assert.Equal("Zombie", Text("item_name"));
        Assert.Equal("get_item[0]", Get<SpriteRenderer>("GetSprite").sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("Head_flag01"));
        Run("send GameController Reload", "frames 1");
        StartAndDie();
        Assert.False(Shown("get_text"));
        Assert.True(Shown("continue_btn"));
    }

    [Fact]
    public void GameOver_CountsTheDeathBeforeTheRewards_SoTheHundredthDeathGrantsZombie()
    {
        // First_play is already set, so the hundredth-death reward is the one granted.
        PlayerPrefs.SetInt("First_play", 1);
        PlayerPrefs.SetInt("deadcnt", 99);
        Boot();
        StartAndDie();
        Assert.Equal(100, PlayerPrefs.GetInt("deadcnt"));
        Assert.Equal("Zombie", Text("item_name"));
    }

    [Fact]
    public void ZombieCountRewards_SeeTheTotalSavedAtThePreviousGameOver()
    {
        PlayerPrefs.SetInt("First_play", 1);
        // 990 plus 20 points saves 1010 at this game over, but no reward is shown until the next
        // game over, which grants Lamia.
        PlayerPrefs.SetInt("z_count", 990);
        Boot();
        Run("send GameController GameStart", "send Score AddPoint 20", "hit player enemy_zombiA", "frames 1");
        Assert.Equal(1010, PlayerPrefs.GetInt("z_count"));
        Assert.False(Shown("get_text"));
        Run("send GameController Reload", "frames 1");
        StartAndDie();
        Assert.Equal("Lamia", Text("item_name"));
        Assert.Equal(1, PlayerPrefs.GetInt("Leg_flag15"));
    }

    [Theory]
    [InlineData(29, "GachaNG_btn", "GachaOK_btn")]
    [InlineData(30, "GachaOK_btn", "GachaNG_btn")]
    public void Gacha_NeedsThirtyCoins(int coins, string shown, string hidden)
    {
        // 29 coins should show the refusal button and 30 the OK button.
        PlayerPrefs.SetInt("coin", coins);
        Boot();
        Run("send GameController gachabutton", "frames 1");
        Assert.True(Shown(shown));
        Assert.False(Shown(hidden));
    }

    [Fact]
    public void Gacha_ShowsNoNewMark_ForAnItemAlreadyKept()
    {
        PlayerPrefs.SetInt("coin", 30);
        foreach (var part in new[] { "Head", "Body", "Arm", "Leg", "Weapon" })
        {
            // Marks flags 01 through 19 as kept for each of the five parts; one draw then takes
            // all 30 coins and shows no new mark.
            for (int i = 1; i < 20; i++) PlayerPrefs.SetInt(part + "_flag" + i.ToString("00"), 1);
        }
        Boot();
        Run("send GameController gachabutton", "frames 1", "send GachaController Gacha");
        Assert.False(Shown("new_text"));
        Assert.Equal(0, PlayerPrefs.GetInt("coin"));
    }

    [Fact]
    public void StableAspect_PillarboxesAWiderScreen()
    {
        // The target aspect is 1136/640 = 1.775 and this screen is 2.272, so width = 1.775 / 2.272
        // ≈ 0.781 and x = (1 − 0.781) / 2 ≈ 0.109, with full height.
        Boot(2272, 1000);
        var rect = Camera.main.rect;
        Assert.Equal(0.781f, rect.width, 3);
        Assert.Equal(0.109f, rect.x, 3);
        Assert.Equal((0f, 1f), (rect.y, rect.height));
    }

    [Fact]
    public void ZombiA_IgnoresPlayerAndBoss_AttacksAtTheLine_FallsToTheLance_AndASurvivorIsKnockedBack()
    {
        PlayerPrefs.SetInt("at", 2);
        Boot();
        Run("send GameController GameStart");
        var zombie = Spawn("ZombiC");
        // The trigger list fills in the order the animator gets them, so later asserts index into
        // it.
        var triggers = zombie.transform.Find("enemysprite").GetComponent<Animator>().triggers;
        var body = zombie.GetComponent<Rigidbody2D>();
        Run("hit ZombiC(Clone) player", "hit ZombiC(Clone) boss");
        Assert.Empty(triggers);
        // The three hits in one step give three triggers in this order, a knock-back speed of 17
        // and no score yet.
        Run("hit ZombiC(Clone) attackline1", "hit ZombiC(Clone) lance", "hit ZombiC(Clone) weapon", "frames 1");
        Assert.Equal(new[] { "zombiA_attack", "dead_lance", "zombiC_damage" }, triggers);
        Assert.Equal(17f, body.velocity.x);
        Assert.Equal("0", Text("scoreText"));
        // Twelve frames later the speed has dropped to 8, and seven more turn it to −8.
        Run("frames 12");
        Assert.Equal(8f, body.velocity.x);
        Run("frames 7");
        Assert.Equal(-8f, body.velocity.x);
        // A second weapon hit gives a dead_smash trigger and the first point.
        Run("hit ZombiC(Clone) weapon", "frames 1");
        Assert.StartsWith("dead_smash", triggers[3]);
        Assert.Equal("1", Text("scoreText"));
    }
}
