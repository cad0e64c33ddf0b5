/*
 * Checks the limits the jobs depend on, each from a fresh start: refused shop purchases, a best
 * score that never drops, back nets that stop at fixed positions, and a pause that freezes delayed
 * work.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on: the shop's refusals, the best score, the back nets'
/// thresholds and a pause holding timed work.
/// </summary>
public class RuleTests : GameTest
{
    [Theory]
    [InlineData("Ball")]
    [InlineData("Flipper")]
    public void ShopRefusesShortCoinsAndChargesNothingWithNoneLocked(string skin)
    {
        // 90 coins are below the price of 100, so the unlock only reports itself disabled and the
        // coins stay at 90.
        Start("isFirst=1", "coin=90");
        Do("click " + skin + "s", "click " + skin + "Unlock");
        Assert.Contains(skin + "Unlock is disabled", output.ToString());
        Assert.Equal(90, Saved.getCoin());
        // Start again rewrites the file with all three skins unlocked. With none left locked, the
        // unlock charges nothing and the price stays 100.
        Start("isFirst=1", "coin=500", "active" + skin + "1=1", "active" + skin + "2=1", "active" + skin + "3=1");
        Do("click " + skin + "s", "click " + skin + "Unlock");
        Assert.Equal(500, Saved.getCoin());
        Assert.Equal("100", Text(skin + "Price"));
    }

    [Fact]
    public void BestScoreOnlyGrows()
    {
        Start("isFirst=1", "bestScore=5");
        // A final score of 1 leaves the saved best of 5 in place.
        Do("click Endless", "tap", "basket", "hit");
        Assert.Equal("1", Text("Final"));
        Assert.Equal("最高分 : 5", Text("BestFinal"));
        Assert.Equal(5, Saved.getTheBestScore());
    }

    [Fact]
    public void BackNetsStopOncePastTheirThresholds()
    {
        Start("isFirst=1");
        Do("click Play", "tap", "basket", "wait 2");
        BascketBack comingIn = Shown("BackNet1").GetComponent<BascketBack>();
        BascketBack goingOut = Shown("BackNet0").GetComponent<BascketBack>();
        // Two seconds after a basket both nets have stopped: the incoming one between x 2 and
        // 2.33, the outgoing one at 5.8 or beyond. The exact equality after one more second shows
        // it no longer moves.
        Assert.False(comingIn.right || goingOut.rightback);
        float x = comingIn.transform.position.x;
        Assert.True(x > 2 && x <= 2.33f);
        Assert.True(goingOut.transform.position.x >= 5.8f);
        Do("wait 1");
        Assert.Equal(x, comingIn.transform.position.x);
    }

    [Fact]
    public void PauseHoldsCoroutinesAndInvokesUntilResume()
    {
        Start("isFirst=1");
        // While paused for eight seconds, the ball's delayed removal and the win panel do not
        // happen. After resuming, eight more seconds complete both, and the coin total reads 20.
        Do("click Play", "tap", "basket", "basket", "basket", "click Pause", "wait 8");
        Assert.NotNull(Shown("Ball"));
        Assert.Null(Shown("Win"));
        Do("click Resume", "wait 8");
        Assert.Null(Shown("Ball"));
        Assert.Equal("20", Text("CoinTotal"));
    }
}
