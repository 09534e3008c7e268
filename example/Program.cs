// The start: does the engine's part. It builds the objects of the four scenes in code, reads keys
// from standard input, runs the frames and prints one status line after each input line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

/// <summary>
/// Drives the game from text: each input line becomes a run of frames, a button click, a slider
/// drag or a gamepad change. After each line, Main prints either the line's complaint or a Status
/// line. Build and its helpers lay out each scene's objects in code, and Animate does the per-frame
/// work that follows every engine step.
/// </summary>
public static class Program
{
    /// <summary>
    /// The only key names a frame line may hold, matching the names Input.Hold expects; one unknown
    /// name makes Command skip the whole line.
    /// </summary>
    static readonly string[] Keys = { "a", "d", "w", "s", "space", "escape", "e", "f", "mouse0", "mouse1" };
    /// <summary>
    /// Each must name a public parameterless method of SceneChange, since Click calls it by name
    /// through reflection.
    /// </summary>
    static readonly string[] Buttons = { "Scene1", "Scene2", "Scene3", "SceneMine", "SceneVolume", "Exit" };
    /// <summary>
    /// Status lists, in this order, each of these that GameObject.Find returns.
    /// </summary>
    static readonly string[] Panels = { "SETUI", "DieUI", "WINUI", "Volume", "VolumeText", "NPCUI", "NPCUI1" };
    static Gamepad pad;
    /// <summary>
    /// Makes the die sound play once per built scene while Health stays set; Build clears it.
    /// </summary>
    static bool dieSoundPlayed;

    public static int Scene { get; private set; }

    public static void Main(string[] args)
    {
        // The optional first argument picks the scene, 0 (the menu) by default; int.Parse throws
        // on a non-number.
        Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        // One frame with no keys before any input, so the scripts of active objects have started;
        // its result is dropped and no status is printed for it.
        Command("-");
        string line;
        // Stops at the end of input or once a script has called Application.Quit.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            Console.WriteLine(Command(line) ?? Status());
    }

    /// <summary>Builds the scene, as if the fader had just loaded it.</summary>
    public static void Start(int scene)
    {
        // Set before Load, which calls it, and kept, so later loads through SceneManager.LoadScene
        // also build through Build.
        Engine.buildScene = Build;
        SceneChange.SceneNumber = scene;
        Engine.Load(scene);
    }

    /// <summary>Runs one input line; gives back what was wrong with it, or null.</summary>
    public static string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "click") return Click(words[1]);
        // A drag whose value is not a number falls through to the key check and, having three
        // words, is reported as unknown.
        if (words.Length == 3 && words[0] == "drag" && float.TryParse(words[2], out float value)) return Drag(words[1], value);
        if (words.Length > 0 && words[0] == "pad") return Pad(words);
        int frames = 1;
        // The first word is keys joined by '+', so "a+space 30" holds a and space for 30 frames;
        // "-" holds nothing.
        string[] keys = words.Length > 0 && words[0] != "-" ? words[0].Split('+') : new string[0];
        // Rejects an empty line, more than two words, any key not in Keys, or a count that is not
        // a whole number of at least 1; "a 0" and "jump" are both skipped.
        if (words.Length == 0 || words.Length > 2 || keys.Except(Keys).Any() || (words.Length == 2 && (!int.TryParse(words[1], out frames) || frames < 1)))
            return "unknown line, skipped: " + line;
        for (int i = 0; i < frames && !Application.quitRequested; i++)
        {
            Engine.Step(keys);
            // Runs after the engine step, so it sees the parameters the scripts set in that
            // frame's Update.
            Animate();
        }
        return null;
    }

    static string Click(string button)
    {
        SceneChange fader = UnityEngine.Object.FindObjectOfType<SceneChange>();
        if (!Buttons.Contains(button) || fader == null) return "no button " + button;
        // In a level the buttons sit on the pause panel, so a click needs SETUI to be found; on
        // the menu (scene 0) no panel is needed.
        if (Scene > 0 && GameObject.Find("SETUI") == null) return "the pause panel is hidden: no button " + button;
        // Calls the method of that name, with no arguments, on the fader found above.
        typeof(SceneChange).GetMethod(button).Invoke(fader, null);
        return null;
    }

    static string Drag(string name, float value)
    {
        Slider slider = GameObject.Find(name)?.GetComponent<Slider>();
        if (slider == null) return "no slider shown named " + name;
        if (!slider.interactable) return name + " can't be dragged";
        slider.value = value;
        return null;
    }

    static string Pad(string[] words)
    {
        // Every pad line first removes the old pad, so "pad off" and a malformed pad line both
        // leave no gamepad.
        if (pad != null) InputSystem.RemoveDevice(pad);
        pad = null;
        if (words.Length == 2 && words[1] == "off") return null;
        if (words.Length != 3 || !float.TryParse(words[1], out float x) || !float.TryParse(words[2], out float y))
            return "usage: pad X Y, or pad off";
        pad = new Gamepad();
        // The stick stays at (x, y) on every frame until the next pad line.
        pad.leftStick.Set(new Vector2(x, y));
        InputSystem.AddDevice(pad);
        return null;
    }

    /// <summary>The animation clips' part: the moving platform's descent and the player's sound events.</summary>
    static void Animate()
    {
        // Only scene 2 builds this platform, so in the other scenes the descent is skipped.
        GameObject platform = GameObject.Find("MovingPlat2");
        if (platform != null && platform.GetComponent<Animator>().GetBool("Move"))
        {
            Vector3 p = platform.transform.position;
            // Drops 3 units per second of game time and stops at y -7. At timeScale 1 that is 0.05
            // per frame, so from -0.25 it takes 135 frames, and its top ends level with the lower
            // ground at -6.75.
            platform.transform.position = new Vector3(p.x, Math.Max(-7, p.y - 3 * Time.deltaTime), p.z);
        }
        PlayerMove player = PlayerMove.instance;
        if (player == null || player.Ani == null) return;
        if (player.Ani.GetBool("isSpikes"))
        {
            // The trigger reads as a bool; resetting it makes the hurt sound play once per
            // trigger.
            player.Ani.ResetTrigger("isSpikes");
            player.InjurSound();
        }
        if (player.Ani.GetBool("Health") && !dieSoundPlayed)
        {
            dieSoundPlayed = true;
            player.DieSound();
        }
        // While SpeedX is positive and the player is on the ground, the run sound plays on every
        // 20th frame, which is three times a second at 60 frames a second.
        if (player.Ani.GetFloat("SpeedX") > 0 && player.Ani.GetBool("IsOnGround") && Engine.frame % 20 == 0) player.RunSound();
    }

    public static string Status()
    {
        List<string> parts = new List<string> { $"frame {Engine.frame} scene {Scene} timeScale {Time.timeScale:0.##} fade {GUI.color.a:0.00}" };
        PlayerMove player = PlayerMove.instance;
        // v is blank when the player has no Rigidbody2D; facing reads left only when the sprite is
        // flipped.
        parts.Add(player == null ? "no player" : $"player {player.transform.position} v {player.rb?.velocity} facing "
            + $"{(player.sr != null && player.sr.flipX ? "left" : "right")} scale {player.transform.localScale.x:0.##}");
        parts.Add($"health {PlayerHealth.health} lives {UI.RemakeNumber}");
        // Every active object with a non-empty Text, as its name then its text, in the order of
        // Engine.objects.
        parts.Add(string.Join(" ", Engine.objects.Where(go => go.activeInHierarchy && go.GetComponent<Text>() != null && go.GetComponent<Text>().text != "")
            .Select(go => go.name + " " + go.GetComponent<Text>().text)));
        // Boss health appears only in scene 3, with the boss's position while Enemy.instance is
        // set.
        if (Scene == 3) parts.Add($"boss {EnemyHealth.Health}" + (Enemy.instance == null ? " gone" : " at " + Enemy.instance.transform.position));
        if (MusicControl.MC != null) parts.Add($"music {MusicControl.MC.BakcSource.volume:0.00} {(MusicControl.MC.BakcSource.isPlaying ? "playing" : "paused")}");
        parts.Add("panels " + string.Join(" ", Panels.Where(name => GameObject.Find(name) != null)));
        parts.Add("sounds " + string.Join(" ", AudioSource.played));
        // Clearing here makes each status show only the sounds since the last printed status, so
        // the sounds of the starting frame show in the first one.
        AudioSource.played.Clear();
        if (pad != null) parts.Add("cursor " + Mouse.current.position.ReadValue());
        return string.Join(" | ", parts);
    }

    static void Build(int scene)
    {
        // A number other than 0 to 3 builds nothing, leaving an empty scene.
        Scene = scene;
        dieSoundPlayed = false;
        if (scene == 0) Menu();
        if (scene == 1) Scene1();
        if (scene == 2) Scene2();
        if (scene == 3) Scene3();
    }

    static void Menu()
    {
        // The menu's fader hangs under the Menu object and has no death panel.
        GameObject menu = Make("Menu", 0, 0);
        Fader(menu.transform, null);
        menu.AddComponent<MenuHealeUI>();
        Make("Cursor", 0, 0).AddComponent<CursorController>();
        GameObject display = Make("DisplaySlider", 0, 0);
        display.AddComponent<Slider>().value = 0.5f;
        display.AddComponent<DisableSliderDragging>();
        GameObject background = Make("Background", 0, 0);
        background.AddComponent<SpriteRenderer>();
        background.AddComponent<Background>().movingspeed = new Vector2(0.1f, 0);
    }

    static void Scene1()
    {
        // The player starts at x -8.
        Level(-8);
        // The gap in the ground from x 9 to 11 has the Remake trigger beneath it at y -3.
        Ground(-15, 9);
        Ground(11, 30);
        Box("Wall", -10.5f, 3, 1, 6, "IsWall");
        Box("Trap", -6, 0.5f, 0.5f, 0.5f, trigger: true).AddComponent<Trap>();
        // The fruits stand one unit apart, from x -4 to -1, and the pineapple comes twice.
        string[] fruits = { "Apple", "Banana", "Pineapple", "Pineapple" };
        for (int i = 0; i < fruits.Length; i++) Pickup(fruits[i], -4 + i);
        NPC npc = Box("NPC", 1.5f, 0.5f, 2, 1, tag: "NPC", trigger: true).AddComponent<NPC>();
        npc.NPCUI = Panel("NPCUI");
        npc.NPCUI1 = Panel("NPCUI1");
        // The door's destination is an empty object at (7.5, 1.2).
        Box("Door", 4.5f, 0.5f, 0.5f, 1, tag: "door", trigger: true).AddComponent<rushdoor>().destination = Make("DoorExit", 7.5f, 1.2f).transform;
        Box("Remake", 10, -3, 2, 1, tag: "Remake", trigger: true);
        GameObject lift = Box("Lift", 15, 0.75f, 3, 0.5f, "ground");
        lift.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        pedalmove pedal = lift.AddComponent<pedalmove>();
        pedal.Upspeed = 3;
        // The side walls are children of the lift, placed 1.6 to either side of its centre, and
        // start hidden.
        pedal.WallLeft = Box("WallLeft", -1.6f, 1.25f, 0.2f, 2.5f, parent: lift.transform);
        pedal.WallRight = Box("WallRight", 1.6f, 1.25f, 0.2f, 2.5f, parent: lift.transform);
        pedal.WallLeft.SetActive(false);
        pedal.WallRight.SetActive(false);
        Box("LiftTop", 15, 8, 4, 1, tag: "SceneChange", trigger: true);
    }

    static void Scene2()
    {
        Level(-8);
        Ground(-15, 4);
        Box("Win", -12, 0.5f, 0.5f, 1, tag: "Win", trigger: true);
        GameObject spikes = Make("Spikes", -5, 0.25f);
        Size(spikes.AddComponent<TilemapCollider2D>(), 1, 0.5f).isTrigger = true;
        spikes.AddComponent<PlayerHurt>();
        Pickup("Banana", -3);
        Pickup("Apple", -1);
        GameObject door = Box("Scene2Door", 2, 1.5f, 0.5f, 3);
        door.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        door.AddComponent<Scene2Door>().Speed = 2;
        // Ground with its top at -3, so the riser's 0.5-high box, centred at -2.75, rests on it.
        Ground(4, 6, -3);
        GameObject riser = Box("pedalmove2", 5, -2.75f, 1.8f, 0.5f, "ground");
        riser.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        riser.AddComponent<pedalmove2>().Scene1Yspeed = 2;
        Ground(6, 8);
        // Its top at 0 is level with the ground on either side; Animate lowers it once its Move
        // parameter is set.
        GameObject platform = Box("MovingPlat2", 9, -0.25f, 2, 0.5f, "ground");
        platform.AddComponent<Animator>();
        Box("MovingPlat", 0, 0.5f, 1.8f, 0.5f, tag: "MovingPlat", trigger: true, parent: platform.transform);
        // The lower ground has its top at -6.75; Trap2, centred at -7 and 0.5 high, has its top at
        // the same height.
        Ground(10, 14, -6.75f);
        GameObject crumbling = Box("Trap2", 15, -7, 2, 0.5f, "ground");
        crumbling.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        crumbling.AddComponent<Trap2>().downDuration = 1;
        Box("Remake2", 15, -12, 2, 1, tag: "Remake2", trigger: true);
        Ground(16, 30, -6.75f);
        Box("Win2", 22, -6.25f, 0.5f, 1, tag: "Win2", trigger: true);
    }

    static void Scene3()
    {
        // Made first so that the same panel goes both to the player, through Level, and to the
        // boss's health.
        GameObject winUI = Panel("WINUI");
        GameObject player = Level(-10, winUI);
        Ground(-15, 15);
        Box("Wall", -12.5f, 3, 1, 6, "Wall");
        PlayerShooting shooting = player.AddComponent<PlayerShooting>();
        shooting.bulletBanana = Shot("Banana");
        shooting.bulletApple = Shot("Apple");
        shooting.bulletPineapple = Shot("Pineapple");
        // A child of the player, so it sits 0.5 along x from the player and moves with it.
        shooting.firePoint = Make("FirePoint", 0.5f, 0, player.transform).transform;
        shooting.scoreText0 = Label("ThrowPineapples");
        shooting.scoreText1 = Label("ThrowApples");
        shooting.scoreText2 = Label("ThrowBananas");
        GameObject box = Box("BOX", 9, 1.5f, 0.5f, 3);
        GameObject boss = Make("Boss", 0, 0.5f);
        boss.AddComponent<Rigidbody2D>();
        Enemy enemy = boss.AddComponent<Enemy>();
        enemy.sr = boss.AddComponent<SpriteRenderer>();
        enemy.Ani = boss.AddComponent<Animator>();
        enemy.speed = 2;
        EnemyHealth health = boss.AddComponent<EnemyHealth>();
        health.Ani = enemy.Ani;
        health.WINUI = winUI;
        health.BOX = box;
        Box("Body", 0, 0, 1, 1, parent: boss.transform).AddComponent<EnemyDebug>();
        Enemydebug1 head = Box("Head", 0, 0.65f, 0.8f, 0.3f, parent: boss.transform).AddComponent<Enemydebug1>();
        head.shakeTime = 0.2f;
        head.heavyPause = 6;
        head.heavyStrength = 0.2f;
        EnemyUI bossUI = Make("EnemyUI", 0, 0).AddComponent<EnemyUI>();
        bossUI.text = Label("BossHealth");
        bossUI.Image = Make("BossBar", 0, 0);
        bossUI.Image.AddComponent<Image>();
        bossUI.EnIm1 = Make("EnIm1", 0, 0);
        bossUI.EnIm2 = Panel("EnIm2");
        bossUI.EnIm3 = Make("EnIm3", 0, 0);
        bossUI.EnIm4 = Panel("EnIm4");
        Make("AttackSense", 0, 0).AddComponent<AttackSense>();
        Make("TimeSlow", 0, 0).AddComponent<timeslow1>();
        Box("Win2", 12, 0.5f, 0.5f, 1, tag: "Win2", trigger: true);
    }

    /// <summary>What every level holds: camera, sounds, fader, pause panel, HUD and the player.</summary>
    static GameObject Level(float x, GameObject winUI = null)
    {
        Make("Main Camera", 0, 0).AddComponent<Camera>();
        GameObject sounds = Make("MusicPlayer", 0, 0);
        sounds.AddComponent<AudioSource>();
        sounds.AddComponent<MusicPlayer>();
        // The pause panel starts hidden, and the fader's volume controls sit under it.
        GameObject pause = Make("SETUI", 0, 0);
        pause.SetActive(false);
        Fader(pause.transform, Panel("DieUI"));
        UI hud = Make("HUD", 0, 0).AddComponent<UI>();
        hud.scoreText0 = Label("Pineapples");
        hud.scoreText1 = Label("Apples");
        hud.scoreText2 = Label("Bananas");
        hud.remakenumber = Label("Lives");
        GameObject bar = Make("HealthBar", 0, 0);
        bar.AddComponent<Image>();
        bar.AddComponent<PlayerHealth>().text = Label("Health");
        return Player(x, pause, winUI);
    }

    /// <summary>The fader with its volume controls, hidden under panel, and the music they set.</summary>
    static void Fader(Transform panel, GameObject dieUI)
    {
        // Volume and its text are children of the panel and are also hidden themselves.
        GameObject volume = Make("Volume", 0, 0, panel);
        GameObject volumeText = Make("VolumeText", 0, 0, panel);
        volumeText.AddComponent<Text>().text = "Volume";
        volume.SetActive(false);
        volumeText.SetActive(false);
        GameObject music = Make("Music", 0, 0);
        MusicControl control = music.AddComponent<MusicControl>();
        control.BakcSource = music.AddComponent<AudioSource>();
        control.slider1 = volume.AddComponent<Slider>();
        SceneChange fader = Make("SceneChange", 0, 0).AddComponent<SceneChange>();
        fader.img = new Texture();
        fader.toblackspeed = 2;
        fader.Volume = volume;
        fader.VolumeText = volumeText;
        fader.DieUI = dieUI;
    }

    static GameObject Player(float x, GameObject pause, GameObject winUI)
    {
        GameObject player = Make("Player", x, 0.5f);
        player.tag = "Body";
        player.layer = LayerMask.NameToLayer("Player");
        Size(player.AddComponent<CapsuleCollider2D>(), 0.5f, 1);
        player.AddComponent<Rigidbody2D>().gravityScale = 3.5f;
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        // The feet sensor sits at the bottom edge of the 1-high capsule, on the feet layer with
        // the feet tag, as a trigger.
        GameObject sole = Box("feet", 0, -0.5f, 0.4f, 0.2f, "feet", "feet", true, player.transform);
        sole.AddComponent<feet>();
        // Thin side sensors 0.3 to either side of centre, so they span 0.25 to 0.35, just outside
        // the 0.5-wide capsule.
        GameObject left = Box("wallLeft", -0.3f, 0, 0.1f, 0.8f, trigger: true, parent: player.transform);
        GameObject right = Box("wallRight", 0.3f, 0, 0.1f, 0.8f, trigger: true, parent: player.transform);
        left.AddComponent<WallJump>();
        right.AddComponent<WallJump>();
        PlayerMove move = player.AddComponent<PlayerMove>();
        move.PlayerPs = player.AddComponent<ParticleSystem>();
        move.Speed = 5;
        move.JumpForce = 10;
        move.wallLeft = left;
        move.wallRight = right;
        move.SETUI = pause;
        move.WINUI = winUI;
        player.AddComponent<PlayerDoor>();
        return player;
    }

    /// <summary>A fruit template: kept out of the scene, as a prefab is.</summary>
    static GameObject Shot(string tag)
    {
        GameObject fruit = Make(tag, 0, 0);
        fruit.tag = tag;
        fruit.layer = LayerMask.NameToLayer("Fruits");
        Size(fruit.AddComponent<CapsuleCollider2D>(), 0.5f, 0.5f);
        fruit.AddComponent<Rigidbody2D>().gravityScale = 0;
        fruit.AddComponent<FruitsShot>();
        // Taking it out of Engine.objects stops the frame loop from running its scripts and stops
        // a scene load from destroying it.
        Engine.objects.Remove(fruit);
        return fruit;
    }

    /// <summary>
    /// A fruit pickup, tagged with its own name, built as a half-unit trigger at y 0.5.
    /// </summary>
    static void Pickup(string tag, float x) => Box(tag, x, 0.5f, 0.5f, 0.5f, tag: tag, trigger: true).AddComponent<FruitsToPlayer>();

    /// <summary>
    /// A slab 10 high whose top edge is at top. For example, Ground(-15, 9) is centred at (-3, -5),
    /// is 24 wide and spans y -10 to 0.
    /// </summary>
    static void Ground(float from, float to, float top = 0) => Box("ground", (from + to) / 2, top - 5, to - from, 10, "ground", "ground");

    static GameObject Box(string name, float x, float y, float width, float height, string layer = null, string tag = null, bool trigger = false, Transform parent = null)
    {
        GameObject go = Make(name, x, y, parent);
        // The layer and tag change only when given; the collider is always sized and set as a
        // trigger or not.
        if (layer != null) go.layer = LayerMask.NameToLayer(layer);
        if (tag != null) go.tag = tag;
        Size(go.AddComponent<BoxCollider2D>(), width, height).isTrigger = trigger;
        return go;
    }

    static Collider2D Size(Collider2D collider, float width, float height)
    {
        collider.size = new Vector2(width, height);
        return collider;
    }

    static GameObject Make(string name, float x, float y, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        // The parent is set first so that x and y are taken relative to it; a null parent leaves
        // the object at the root.
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Panel(string name)
    {
        GameObject panel = Make(name, 0, 0);
        panel.SetActive(false);
        return panel;
    }

    static Text Label(string name) => Make(name, 0, 0).AddComponent<Text>();
}
