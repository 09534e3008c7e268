// Stand-in for the engine's player loop, which the host drives one frame at a time, and for the
// engine's time, application and scene services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> routines = new List<(MonoBehaviour, IEnumerator, int)>();
        internal static int? sceneToLoad;

        /// <summary>The host builds the objects of a scene when one is loaded.</summary>
        public static Action<int> buildScene;
        public static int frame { get; private set; }

        /// <summary>One frame at 60 a second with these keys held.</summary>
        public static void Step(ICollection<string> keys)
        {
            frame++;
            Time.Tick();
            Input.Hold(keys);
            foreach (MonoBehaviour script in Scripts())
                if (!script.started) { script.started = true; script.Send("Start"); }
            Physics2D.Step(Time.deltaTime);
            foreach (MonoBehaviour script in Scripts()) if (script.started) script.Send("Update");
            RunInvokes();
            RunRoutines();
            foreach (MonoBehaviour script in Scripts()) if (script.started) script.Send("OnGUI");
            foreach (GameObject go in doomed.ToArray()) Kill(go);
            doomed.Clear();
            if (sceneToLoad is int scene) Load(scene);
        }

        /// <summary>Destroys every object and has the host build the scene.</summary>
        public static void Load(int scene)
        {
            sceneToLoad = null;
            foreach (GameObject go in objects.ToArray()) Kill(go);
            invokes.Clear();
            routines.Clear();
            buildScene(scene);
        }

        /// <summary>As in the engine, an exception from a script is written out and the frame goes on.</summary>
        internal static void Safely(Action call)
        {
            try { call(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException wrapped) e = wrapped.InnerException;
                Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            bool more = false;
            Safely(() => more = routine.MoveNext());
            if (more) routines.Add((owner, routine, frame));
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour script && script.enabled) scripts.Add(script);
            return scripts;
        }

        static void RunInvokes()
        {
            foreach (var call in invokes.ToArray())
            {
                if (call.owner == null) invokes.Remove(call);
                else if (Time.time >= call.due) { invokes.Remove(call); call.owner.Send(call.method); }
            }
        }

        static void RunRoutines()
        {
            foreach (var r in routines.ToArray())
            {
                if (r.owner == null) { routines.Remove(r); continue; }
                if (r.frame == frame || Waiting(r.routine.Current)) continue;
                bool more = false;
                Safely(() => more = r.routine.MoveNext());
                if (!more) routines.Remove(r);
            }
        }

        static bool Waiting(object wait) => wait is WaitForSeconds scaled ? Time.time < scaled.until
            : wait is WaitForSecondsRealtime real && Time.realtimeSinceStartup < real.until;

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
            if (go.activeInHierarchy) go.Activate(false);
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float until;
        /// <summary>
        /// The deadline is fixed when the object is made. In Unity the wait counts from each yield,
        /// so a cached WaitForSeconds waits again every time, while here a reused one waits only
        /// once.
        /// </summary>
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        internal static float realtimeSinceStartup { get; private set; }

        internal static void Tick()
        {
            // deltaTime is fixed at timeScale/60 here, as if every frame took exactly 1/60 s;
            // Unity measures the real length of each frame.
            deltaTime = timeScale / 60f;
            time += deltaTime;
            realtimeSinceStartup += 1 / 60f;
        }
    }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>Set by Quit; the host reads it and stops.</summary>
        public static bool quitRequested;
        /// <summary>
        /// This only sets a flag for the host to read; Unity's Quit closes the running player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1920 by 1080 here; Unity reports the actual screen or window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame: every object goes and the host builds the scene.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}
