/*
 * Test base that resets the game's statics for each test, loads scenes through Program and
 * requires every command line to be accepted.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts' statics are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads a scene from the example and plays input lines through it.</summary>
public abstract class Play
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this constructor resets statics left by
    /// earlier tests, including private SceneChange fields through reflection.
    /// </summary>
    protected Play()
    {
        Time.timeScale = 1;
        UI.RemakeNumber = 3;
        SceneChange.toblack = SceneChange.isfader = SceneChange.isdied = false;
        typeof(SceneChange).GetField("alpha", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0f);
        typeof(SceneChange).GetField("comebackAlpha", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        PlayerMove.CanJump = true;
        FruitsToPlayer.DesApple = false;
        pedalmove.IsScene0 = true;
        timeslow1.enemydied = false;
        Application.quitRequested = false;
    }

    protected static void Start(int scene)
    {
        Program.Start(scene);
        Lines("- 2");
        // Sounds made by the start-up line are cleared, so sound asserts see only the test's own
        // input.
        AudioSource.played.Clear();
    }

    protected static void Lines(params string[] lines)
    {
        // Program.Command gives null on success and a message on refusal, so any refused line
        // fails the test.
        foreach (string line in lines) Assert.Null(Program.Command(line));
    }

    protected static PlayerMove Player => PlayerMove.instance;
    protected static Vector3 At => Player.transform.position;
    protected static void Place(float x, float y) => Player.transform.position = new Vector3(x, y, 0);
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
}
