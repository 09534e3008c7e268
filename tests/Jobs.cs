/*
 * Each test loads one scene and feeds command lines through Play's helpers. It then checks the
 * game's static counters, component states, UI texts and the sound log against fixed numbers.
 * Statics such as lives, fruit stocks and the time scale are shared across tests, so Play's
 * constructor or the test itself sets any value it relies on. Find only sees active objects, so
 * Assert.Null on it holds for a hidden object as well as a removed one.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test a job, played through the example's scenes.</summary>
public class Jobs : Play
{
    /// <summary>
    /// Pause shows the player held at the spawn x of -8, so the window around -7 means about one
    /// unit of travel at the expected x speed of 5.
    /// </summary>
    [Fact]
    public void Walk()
    {
        Start(1);
        Lines("d 12");
        Assert.Equal(5, Player.rb.velocity.x);
        Assert.InRange(At.x, -7.1f, -6.9f);
        Assert.True(Player.PlayerPs.isPlaying);
        Assert.True(Find("wallRight").activeSelf);
        Lines("a 2");
        Assert.True(Player.sr.flipX);
        Lines("-");
        Assert.Equal(0, Player.rb.velocity.x);
        Assert.False(Player.wallLeft.activeSelf);
    }

    [Fact]
    public void Jump()
    {
        Start(1);
        Lines("space");
        Assert.InRange(Player.rb.velocity.y, 9, 10);
        Assert.Equal(new[] { "Jump1" }, AudioSource.played);
        Lines("- 10", "space");
        Assert.InRange(Player.rb.velocity.y, 9, 10);
        // Toggling the pause menu between lines must not allow a full-speed jump, and only two
        // jump sounds may be logged, the first one plus one more.
        Lines("- 5", "escape", "-", "escape", "space");
        Assert.True(Player.rb.velocity.y < 9);
        Assert.Equal(2, AudioSource.played.Count);
        Lines("- 60");
        // The resting centre on the ground is y = 0.5, the height that the other tests pass to
        // Place.
        Assert.Equal(0.5f, At.y, 2);
        Assert.True(PlayerMove.CanJump);
    }

    [Fact]
    public void WallJump()
    {
        Start(1);
        Lines("space", "a 25");
        // Holding a against a wall is expected to set IsWall and block movement; d and space
        // together jump away at x speed 5, facing right.
        Assert.True(Player.IsWall);
        Assert.False(Player.CanMove);
        Lines("d+space");
        Assert.Equal(5, Player.rb.velocity.x);
        Assert.False(Player.sr.flipX);
        Lines("- 60");
        Assert.True(Player.CanMove);
    }

    [Fact]
    public void Pause()
    {
        Start(1);
        Lines("escape");
        Assert.True(Find("SETUI").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.False(MusicControl.MC.BakcSource.isPlaying);
        // The time scale is 0 here, so holding d leaves the player at -8.
        Lines("d 10");
        Assert.Equal(-8, At.x, 2);
        Lines("-", "escape");
        Assert.Null(Find("SETUI"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(MusicControl.MC.BakcSource.isPlaying);
    }

    [Fact]
    public void Volume()
    {
        // IsFirstGame is private and static and keeps its value from earlier tests, so it is set
        // by reflection before the scene loads; the test then expects full volume.
        typeof(MusicControl).GetField("IsFirstGame", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        Start(0);
        Assert.Equal(1, MusicControl.MC.BakcSource.volume);
        // A non-null result is a refusal: Volume can't be dragged before SceneVolume is clicked.
        Assert.NotNull(Program.Command("drag Volume 0.4"));
        Lines("click SceneVolume", "drag Volume 0.4", "-");
        Assert.Equal(0.4f, MusicControl.MC.BakcSource.volume);
        Lines("click SceneVolume");
        Assert.Null(Find("Volume"));
        Assert.Equal(Program.Command("drag DisplaySlider 0.2"), "DisplaySlider can't be dragged");
    }

    [Fact]
    public void ThrowFruit()
    {
        Start(3);
        Lines("mouse0", "-");
        GameObject banana = Find("Banana");
        Assert.Equal(8, banana.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(0, PlayerShooting.Banana);
        Assert.Equal(new[] { "Fruits" }, AudioSource.played);
        Lines("- 5");
        Assert.Equal("X0", Text("ThrowBananas"));
        Assert.True(banana.transform.rotation.eulerAngles.z > 0);
        // The thrown pineapple is expected to stop as a static body on the Water layer, and the
        // stock goes from 3 back to 4 once the pineapple is removed.
        Lines("a", "- 30", "mouse1", "- 60");
        GameObject pineapple = Find("Pineapple");
        Assert.Equal(3, PlayerShooting.Pineapple);
        Assert.Equal(RigidbodyType2D.Static, pineapple.GetComponent<Rigidbody2D>().bodyType);
        Assert.Equal(LayerMask.NameToLayer("Water"), pineapple.layer);
        Lines("a 40");
        Assert.Null(Find("Pineapple"));
        Assert.Equal(4, PlayerShooting.Pineapple);
        Assert.Equal("X4", Text("ThrowPineapples"));
        // Reloading scene 3 refills the banana stock, so the throw works again.
        Start(3);
        Lines("mouse0");
        Assert.NotNull(Find("Banana"));
    }

    [Fact]
    public void Pickups()
    {
        Start(1);
        // Scene 1's pickups bring the count to 4, the number that Lift sets by hand.
        Lines("d 80");
        Assert.Equal(4, UI.FruitsPineapple);
        Assert.Equal("X4", Text("Pineapples"));
        Start(2);
        Place(-4, 0.5f);
        Lines("d 15");
        // One pickup halves the player's x scale and a later one restores it; Lives reads X3 from
        // the count that Play's constructor sets.
        Assert.Equal(0.5f, Player.transform.localScale.x);
        Lines("d 30");
        Assert.Equal(1, Player.transform.localScale.x);
        Assert.Equal("X1", Text("Apples"));
        Assert.Equal("X1", Text("Bananas"));
        Assert.Equal("X3", Text("Lives"));
        Assert.True(Find("Scene2Door").transform.position.y > 1.5f);
    }

    [Fact]
    public void Lift()
    {
        Start(1);
        UI.FruitsPineapple = 4;
        Place(13, 0.5f);
        Lines("space", "d 12", "- 30");
        Assert.True(Find("Lift").transform.position.y > 1);
        Assert.NotNull(Find("WallLeft"));
        Assert.True(At.y > 1.5f);
        Lines("- 150");
        Assert.Equal(2, Program.Scene);
    }

    [Fact]
    public void Platforms()
    {
        Start(2);
        UI.FruitsApple = 1;
        Place(5, -1);
        Lines("- 40");
        Assert.True(Find("pedalmove2").transform.position.y > -2.5f);
        Lines("- 80");
        Assert.Null(Find("pedalmove2"));
        Place(9, 0.5f);
        Lines("- 140");
        Assert.Equal(-7, Find("MovingPlat2").transform.position.y);
        // Riding MovingPlat2 down to its low point of -7 leaves the player's centre at -6.25.
        Assert.Equal(-6.25f, At.y, 1);
        Place(15, -6.25f);
        Lines("- 55");
        Assert.Equal(-7, Find("Trap2").transform.position.y);
        Lines("- 20");
        Assert.True(Find("Trap2").transform.position.y < -7.1f);
        Lines("- 120");
        Assert.Null(Find("Trap2"));
        // The trap holds at -7, then sinks and is removed, and riding it costs a life, taking
        // RemakeNumber from 3 to 2.
        Assert.Equal(2, UI.RemakeNumber);
    }

    [Fact]
    public void Health()
    {
        Start(2);
        Lines("d 30");
        // One hit takes health from 2 to 1, shown as 1/2 with a half-filled bar.
        Assert.Equal(1, PlayerHealth.health);
        Assert.Equal("1/2", Text("Health"));
        Assert.Equal(0.5f, Find("HealthBar").GetComponent<Image>().fillAmount);
        Assert.Equal(new[] { "Injuried" }, AudioSource.played.FindAll(s => s == "Injuried"));
        Place(-5, 0.5f);
        Lines("- 125");
        Assert.Equal(0, PlayerHealth.health);
        Assert.Equal(RigidbodyType2D.Static, Player.rb.bodyType);
        Assert.Equal(2, UI.RemakeNumber);
        Lines("- 40");
        Assert.NotNull(Find("DieUI"));
        Lines("- 180");
        Assert.Equal(2, Program.Scene);
        Assert.Equal(2, PlayerHealth.health);
    }

    [Fact]
    public void Pit()
    {
        Start(1);
        Place(8.5f, 0.5f);
        Lines("d 45");
        // == uses the engine's equality, which is true for a destroyed object; Assert.Null would
        // only test the reference.
        Assert.True(Player == null);
        Assert.Equal(2, UI.RemakeNumber);
        Lines("- 220");
        Assert.Equal(1, Program.Scene);
        Assert.NotNull(Player);
    }

    [Fact]
    public void FaderAndMenu()
    {
        Start(0);
        // RemakeNumber is lowered first, so the expected 3 shows that a scene button restores the
        // lives.
        UI.RemakeNumber = 1;
        Lines("click Scene1", "- 15");
        Assert.Equal(3, UI.RemakeNumber);
        Assert.InRange(GUI.color.a, 0.4f, 0.6f);
        Lines("- 20");
        Assert.Equal(1, Program.Scene);
        Assert.True(SceneChange.isfader);
        Lines("- 30");
        Assert.False(SceneChange.isfader);
        UI.RemakeNumber = 1;
        Lines("escape", "click SceneMine", "- 40");
        Assert.Equal(0, Program.Scene);
        Assert.Equal(3, UI.RemakeNumber);
        Lines("click Scene2", "- 40");
        Assert.Equal(2, Program.Scene);
        Lines("- 30", "escape", "click Exit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void Door()
    {
        Start(1);
        Place(3.5f, 0.5f);
        Lines("d 10");
        // Walking into the door from 3.5 puts the player at 7.5; from 4.5 a plain step does not,
        // but a jump does.
        Assert.Equal(7.5f, At.x, 0);
        Place(4.5f, 0.5f);
        Lines("-");
        Assert.InRange(At.x, 4.5f, 4.7f);
        Lines("space", "- 40");
        Assert.Equal(7.5f, At.x, 1);
    }

    [Fact]
    public void Npc()
    {
        Start(1);
        Place(1.5f, 0.5f);
        Lines("-", "e");
        Assert.NotNull(Find("NPCUI"));
        Assert.Null(Find("NPCUI1"));
        Lines("-", "e");
        Assert.Null(Find("NPCUI"));
        Assert.NotNull(Find("NPCUI1"));
        Lines("-", "e", "a 40");
        Assert.Null(Find("NPCUI"));
        Assert.NotNull(Find("NPCUI1"));
    }

    [Fact]
    public void Boss()
    {
        Start(3);
        Lines("- 240");
        Assert.True(Enemy.instance.sr.flipX);
        Assert.InRange(Enemy.instance.transform.position.x, -7.1f, -5.9f);
        Vector3 camera = Camera.main.transform.position;
        Place(Enemy.instance.transform.position.x, 2);
        // A stomp from y = 2 takes one of ten health, stops time, bounces the player at y speed 6
        // and shakes the camera until the '- 20' line.
        Lines("- 8");
        Assert.Equal(9, EnemyHealth.Health);
        Assert.Equal("9/10", Text("BossHealth"));
        Assert.Contains("attck", AudioSource.played);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(6, Player.rb.velocity.y);
        Assert.NotEqual(camera, Camera.main.transform.position);
        Lines("- 20");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(camera, Camera.main.transform.position);
        // With health set to 0 by hand, the boss is expected to speed up to 14, and the next stomp
        // to destroy it and halve the time scale.
        EnemyHealth.Health = 0;
        Lines("-");
        Assert.Equal(14, Enemy.instance.speed);
        Assert.NotNull(Find("EnIm4"));
        Place(Enemy.instance.transform.position.x, 2);
        Lines("- 8");
        Assert.True(Enemy.instance == null);
        Assert.Null(Find("BOX"));
        Assert.Contains("win", AudioSource.played);
        Assert.Equal(0.5f, Time.timeScale);
    }

    [Fact]
    public void BossBodyKills()
    {
        Start(3);
        Place(Enemy.instance.transform.position.x - 1, 0.5f);
        Lines("d 20");
        Assert.True(Player == null);
        Assert.Equal(3, SceneChange.SceneNumber);
        Lines("- 40");
        Assert.Equal(3, Program.Scene);
        Assert.NotNull(Player);
    }

    [Fact]
    public void Win()
    {
        Start(2);
        Place(21, -6.25f);
        // Scene 2's exit at x = 21 leads to scene 3, whose win trigger shows WINUI without costing
        // a life.
        Lines("d 20", "- 40");
        Assert.Equal(3, Program.Scene);
        Place(11, 0.5f);
        Lines("d 20", "- 30");
        Assert.NotNull(Find("WINUI"));
        Assert.Equal(3, UI.RemakeNumber);
        Lines("- 300");
        Assert.Equal(0, Program.Scene);
    }

    [Fact]
    public void Background()
    {
        Start(0);
        Lines("- 60");
        Assert.Equal(0.1f, Find("Background").GetComponent<SpriteRenderer>().material.mainTextureOffset.x, 2);
    }

    [Fact]
    public void GamepadCursor()
    {
        Start(0);
        Vector2 before = UnityEngine.InputSystem.Mouse.current.position.ReadValue();
        // A stick held at (1, 0) is expected to move the cursor 5 in x over '- 60'.
        Lines("pad 1 0", "- 60", "pad off");
        Assert.Equal(before.x + 5, UnityEngine.InputSystem.Mouse.current.position.ReadValue().x, 2);
    }

    [Fact]
    public void Sounds()
    {
        Start(1);
        Lines("d 40");
        Assert.Contains("Run", AudioSource.played);
        Player.DieSound();
        Player.InjurSound();
        // The two sounds must be the last two entries logged, in call order.
        Assert.Equal(new[] { "Die", "Injuried" }, AudioSource.played.GetRange(AudioSource.played.Count - 2, 2));
    }
}
