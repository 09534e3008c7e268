/*
 * Each test checks the other side of a job: input that must do nothing, or state that a reload
 * must keep or reset.
 */
using UnityEngine;
using Xunit;

/// <summary>The refusals and what must, or must not, outlive a scene reload.</summary>
public class Rules : Play
{
    [Fact]
    public void ThrowsNeedStockAndWaitOutTheCooldown()
    {
        Start(3);
        // The f sent right after the banana leaves the apple stock at 1, and after the cooldown
        // mouse0 with no bananas left makes no second banana.
        Lines("mouse0", "-", "f");
        Assert.Equal(1, PlayerShooting.Apple);
        Lines("- 30", "mouse0");
        Assert.Equal(0, PlayerShooting.Banana);
        Assert.Single(Engine.objects.FindAll(go => go.name == "Banana"));
    }

    [Fact]
    public void TalkNeedsTheNpcInRange()
    {
        Start(1);
        Lines("e");
        Assert.Null(Find("NPCUI"));
        Assert.Null(Find("NPCUI1"));
    }

    [Fact]
    public void EscapeIsIgnoredDuringAFade()
    {
        Start(0);
        Lines("click Scene1", "- 40", "escape");
        Assert.Equal(1, Program.Scene);
        Assert.Null(Find("SETUI"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheLiftStaysWithThreePineapples()
    {
        Start(1);
        UI.FruitsPineapple = 3;
        Place(13, 0.5f);
        Lines("space", "d 12", "- 30");
        // With three pineapples, one fewer than Lift gives, the lift stays at 0.75 and WallLeft
        // stays hidden.
        Assert.Equal(0.75f, Find("Lift").transform.position.y);
        Assert.Null(Find("WallLeft"));
    }

    [Fact]
    public void TheWinTriggerOfSceneTwoEndsLikeADeath()
    {
        Start(2);
        Lines("a 50");
        Assert.Equal(0, PlayerHealth.health);
        Assert.Equal(2, UI.RemakeNumber);
    }

    [Fact]
    public void TheCursorStaysWithoutAGamepad()
    {
        Start(0);
        Vector2 before = UnityEngine.InputSystem.Mouse.current.position.ReadValue();
        Lines("- 30");
        Assert.Equal(before, UnityEngine.InputSystem.Mouse.current.position.ReadValue());
    }

    [Fact]
    public void LivesAndVolumeOutliveAReloadButFruitCountsDoNot()
    {
        Start(1);
        // Two pineapples are picked up and the volume is set to 0.3 before the pit reloads scene
        // 1.
        Lines("d 60", "escape", "-", "click SceneVolume", "drag Volume 0.3", "escape");
        Assert.Equal("X2", Text("Pineapples"));
        Place(8.5f, 0.5f);
        Lines("d 45", "- 220");
        Assert.Equal(1, Program.Scene);
        Assert.Equal("X2", Text("Lives"));
        Assert.Equal("X0", Text("Pineapples"));
        Assert.Equal(0.3f, MusicControl.MC.BakcSource.volume);
    }

    [Fact]
    public void TheBossDeathSlowsTimeOnce()
    {
        Start(3);
        EnemyHealth.Health = 0;
        Place(Enemy.instance.transform.position.x, 2);
        Lines("- 8", "- 150");
        // Health is already 0, so one stomp ends the boss; both checks expect time back at normal
        // speed.
        Assert.Equal(2, AudioSource.played.FindAll(s => s == "win").Count);
        Assert.Equal(1, Time.timeScale);
        Start(3);
        Assert.Equal(1, Time.timeScale);
    }
}
