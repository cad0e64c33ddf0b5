/*
 * Each test drives the game through Host commands such as clicks, taps, hits and waits, then
 * checks the scene index, shown objects, saved values, printed sound lines and Android activity
 * calls. Start writes the saved values to a fresh file and launches the game. Restart relaunches
 * on that same file, so anything the game saved survives it and persistence can be checked. output
 * gathers the printed lines of every launch in a test, so text checks cover the whole run, not
 * just the last step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of shared/JOBS.md, played from the first screen through the example's scenes.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void J1_FirstScreenWaitsForTheAgreementAndIsRemembered()
    {
        // With no saved values, Play is refused and the game stays on scene 0 until the agreement
        // is ticked. The privacy link only prints its address.
        Start();
        Do("click Play");
        Assert.Equal(0, Scene);
        Do("click Privacy", "toggle Agree", "click Play");
        Assert.Contains("open url: ", output.ToString());
        Assert.Equal(1, Scene);
        // Restart rereads the same file without rewriting it, so landing straight on scene 1 shows
        // the agreement was saved.
        Restart();
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void J2_MenuShowsTheSavedLevelAndPlaysIt()
    {
        // The saved level 3 is both shown on the menu and loaded as scene 3. With no saved best
        // score, the BestScore object is absent.
        Start("isFirst=1", "level=3");
        Assert.Equal("关卡 3", Text("Level"));
        Assert.Null(Shown("BestScore"));
        Do("click Ad", "click Play");
        Assert.Equal(3, Scene);
        Assert.Equal(1, Calls("BtnClick"));
        Assert.Equal(1, Calls("GameStar"));
    }

    [Fact]
    public void J3_WatchedVideoAddsAHundredSavedCoins()
    {
        Start("isFirst=1");
        Do("click Video");
        Assert.Equal(1, Calls("Video"));
        // The coins are read after a relaunch, so the 100 must come from the file, which SetInt
        // rewrites on every call.
        Restart();
        Assert.Equal(100, Saved.getCoin());
    }

    [Fact]
    public void J4_TapsAndABasketPlayTheLevel()
    {
        Start("isFirst=1");
        Do("click Play", "tap");
        Assert.False(Shown("Ball").GetComponent<Rigidbody2D>().isKinematic);
        Assert.Null(Shown("Tap To Start"));
        HingeJoint2D hinge = Shown("Flipper").GetComponent<HingeJoint2D>();
        // Holding touch for one 0.1 second frame turns the flipper's motor on, and releasing it
        // for the next frame turns it off.
        EngineHost.touch = true;
        EngineHost.Frame(0.1f);
        Assert.True(hinge.useMotor);
        EngineHost.touch = false;
        EngineHost.Frame(0.1f);
        Assert.False(hinge.useMotor);
        Do("bounce", "basket");
        Assert.NotNull(Shown("Mark0"));
        Assert.NotNull(Shown("BackNet1"));
        Assert.True(Shown("Message").GetComponent<Animator>().GetBool("msg"));
        Assert.True(Shown("BgWhite(Clone)").GetComponent<SpriteRenderer>().color.a < 1);
        // One bounce and one basket give exactly one printed line for each of the three sounds.
        Assert.Equal(new[] { 1, 1, 1 }, new[] { Sounds("dribble"), Sounds("cheer"), Sounds("ding") });
        // Two seconds later the message is cleared and the white flash clone is gone.
        Do("wait 2");
        Assert.False(Shown("Message").GetComponent<Animator>().GetBool("msg"));
        Assert.Null(Shown("BgWhite(Clone)"));
    }

    [Fact]
    public void J5_LastBasketWinsOnceAndNextLoadsTheSavedLevel()
    {
        Start("isFirst=1");
        // Four baskets end the level. The flipper stops, and level 3 and 20 coins are saved before
        // the win screen appears seven seconds later.
        Do("click Play", "tap", "basket", "basket", "basket", "basket");
        Assert.False(Shown("Flipper").GetComponent<Player>().IsRun);
        Assert.Equal(3, Saved.getlevel());
        Assert.Equal(20, Saved.getCoin());
        Do("wait 7");
        Assert.Null(Shown("Ball"));
        Assert.Equal(1, Calls("ShowWin"));
        Assert.NotNull(Shown("Star2"));
        Assert.Equal(3, Shown("Win").transform.childCount - 9);
        Assert.Equal("20", Text("CoinTotal"));
        // Next loads the saved level as scene 3 and leaves the saved level at 3.
        Do("click Next");
        Assert.Equal(3, Scene);
        Assert.Equal(3, Saved.getlevel());
        Assert.Equal(1, Calls("BtnClick"));
    }

    [Fact]
    public void J6_FallingIntoTheEnemyLosesAndRetryReloads()
    {
        Start("isFirst=1");
        // A hit ends the level at once: the ball is gone, and the lose sound and activity call
        // each occur once. Retry reloads scene 2 with a new ball.
        Do("click Play", "tap", "hit");
        Assert.NotNull(Shown("GameOver"));
        Assert.Null(Shown("Ball"));
        Assert.False(Shown("Flipper").GetComponent<Player>().IsRun);
        Assert.Equal(1, Sounds("gameOver"));
        Assert.Equal(1, Calls("ShowLose"));
        Do("click Retry");
        Assert.Equal(2, Scene);
        Assert.Null(Shown("GameOver"));
        Assert.NotNull(Shown("Ball"));
    }

    [Fact]
    public void J7_EndlessScoresBasketsAndTheMenuShowsTheBest()
    {
        Start("isFirst=1");
        // Two endless baskets give a score of 2. The game-over panel repeats it, saves it as the
        // best, and the menu's Score text shows it afterwards.
        Do("click Endless", "tap", "basket", "basket");
        Assert.Equal("2", Text("Score"));
        Do("hit");
        Assert.Equal("2", Text("Final"));
        Assert.Equal("最高分 : 2", Text("BestFinal"));
        Do("click Home");
        Assert.Equal("2", Text("Score"));
    }

    [Theory]
    [InlineData("Ball")]
    [InlineData("Flipper")]
    public void J8_J9_ShopUnlocksARandomSkinAndTheLevelShowsTheChosenOne(string skin)
    {
        // 150 coins buy one unlock at 100, leaving 50, and the next price rises to 140.
        Start("isFirst=1", "coin=150");
        Do("click " + skin + "s");
        Assert.Equal("100", Text(skin + "Price"));
        Do("click " + skin + "Unlock");
        Assert.Equal(50, Saved.getCoin());
        Assert.Equal("140", Text(skin + "Price"));
        Assert.False(Shown(skin + "Unlock").GetComponent<Button>().enabled);
        // Single throws unless exactly one of the three skin buttons is enabled, so the test also
        // fails if the unlock opened none or several.
        int unlocked = Enumerable.Range(1, 3).Single(i => Shown(skin + i).GetComponent<Button>().enabled);
        Do("click " + skin + unlocked);
        Assert.True(Shown(skin + unlocked).transform.GetChild(0).GetComponent<Image>().enabled);
        Assert.NotNull(Shown(skin + "Mesh" + unlocked));
        // The chosen mesh must appear in the level after Play, and mesh 0 must not.
        Do("click Play");
        Assert.NotNull(Shown(skin + "Mesh" + unlocked));
        Assert.Null(Shown(skin + "Mesh0"));
    }

    [Fact]
    public void J10_PauseHoldsTimeAndSoundUntilResumeAndMenuDropsThePanel()
    {
        Start("isFirst=1");
        Do("click Play", "click Pause");
        Assert.Equal(1, Calls("ShowPause"));
        Assert.NotNull(Shown("PauseMenu"));
        // Pause sets timeScale to 0 and pauses the listener. Resume restores both, and Menu from a
        // pause must also unpause sound while dropping the panel.
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Do("click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Do("click Pause", "click Menu");
        Assert.Equal(1, Scene);
        Assert.Null(Shown("PausePanel"));
        Assert.False(AudioListener.pause);
    }

    [Theory]
    [InlineData("Play")]
    [InlineData("Endless")]
    public void J11_SoundSwitchSilencesEveryScript(string mode)
    {
        Start("isFirst=1");
        Do("click " + mode, "click Sound");
        Assert.Equal(0, Saved.getSound());
        Assert.NotNull(Shown("Mute"));
        Do("tap", "bounce", "basket", "hit");
        // This check scans all output since Start, including the mode click made before muting.
        Assert.DoesNotContain("sound:", output.ToString());
        Do("click Sound");
        Assert.Equal(1, Saved.getSound());
        Assert.Null(Shown("Mute"));
        // With sound back on, ding prints once while whistle prints nothing at all.
        AudioManager.instance.Play("whistle");
        AudioManager.instance.Play("ding");
        Assert.Equal(1, Sounds("ding"));
        Assert.DoesNotContain("whistle", output.ToString());
    }

    [Fact]
    public void J12_SavedProgressStartsAtItsDefaultsAndSurvivesARestart()
    {
        Start();
        // Start with no values writes an empty file, so these are the defaults: sound 1, coins 0,
        // level 2, best 0, both prices 100. For each skin, slot 0 is active and principal and slot
        // 1 is neither.
        Assert.Equal(new[] { 1, 0, 2, 0, 100, 100, 1, 0, 1, 0, 1, 0, 1, 0 }, Values());
        Saved.setSound(0);
        Saved.setCoin(7);
        Saved.setLevel(3);
        Saved.setTheBestScore(4);
        Saved.setPriceBall(140);
        Saved.setPriceFlipper(180);
        Saved.setActiveBall(1, 1);
        Saved.setPricipalBall(0, 0);
        Saved.setActiveFlipper(1, 1);
        Saved.setPricipalFlipper(0, 0);
        // After the relaunch, each setter's value must be read back from the file.
        Restart();
        Assert.Equal(new[] { 0, 7, 3, 4, 140, 180, 1, 1, 0, 0, 1, 1, 0, 0 }, Values());
    }

    /// <summary>
    /// The same order serves both checks in J12: sound, coin, level, best and the two prices. Then
    /// come ball active and principal for slots 0 and 1, then the same for flipper.
    /// </summary>
    static int[] Values()
    {
        return new[]
        {
            Saved.getSound(), Saved.getCoin(), Saved.getlevel(), Saved.getTheBestScore(), Saved.GetPriceBall(), Saved.GetPriceFlipper(),
            Saved.getActiveBall(0), Saved.getActiveBall(1), Saved.getPricipalball(0), Saved.getPricipalball(1),
            Saved.getActiveFlipper(0), Saved.getActiveFlipper(1), Saved.getPricipalFlipper(0), Saved.getPricipalFlipper(1),
        };
    }

    [Fact]
    public void J13_SpawnerShowsTheFifthRowAndSlidesANetInAtTheSlot()
    {
        Start("isFirst=1", "level=3");
        Do("click Play");
        // At level 3 a fifth spawn row, SpawnRow4, is shown.
        Assert.NotNull(Shown("SpawnRow4"));
        Do("send Test netIn 1");
        GameObject net = Shown("SpawnedNet(Clone)");
        Assert.Same(Shown("Slot1").transform, net.transform.parent);
        float start = net.transform.position.x;
        Do("wait 1");
        // The net starts to the right of x 4, and within one second it slides in to x 2.33 or
        // less.
        Assert.True(start > 4 && net.transform.position.x <= 2.33f);
    }
}
