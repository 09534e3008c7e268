// Stand-in for what the engine shows and plays: these only record the state that a screen or a
// speaker would show, for the host to print.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;
        public bool GetBool(string name) => GetFloat(name) != 0;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out float value) ? value : 0;
        public void SetTrigger(string name) => parameters[name] = 1;
        public void ResetTrigger(string name) => parameters[name] = 0;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>The clips that the speakers played, in order, for the host to print.</summary>
        public static readonly List<string> played = new List<string>();
        public float volume = 1;
        public bool isPlaying { get; private set; } = true;

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null) played.Add(clip.name);
        }

        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = true;
    }

    public static class Resources
    {
        /// <summary>Finds Resources/path.* beside the build.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            bool found = Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0;
            return found ? new T { name = path } : null;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class SpriteRenderer : Behaviour
    {
        Material own;
        public bool flipX;
        /// <summary>This renderer's own copy of its material.</summary>
        public Material material => own ??= new Material();
    }

    public class Camera : Behaviour
    {
        public static Camera main => FindObjectOfType<Camera>();
    }

    public static class GUI
    {
        public static Color color = new Color(1, 1, 1, 1);
        public static void DrawTexture(Rect position, Texture image) { }
    }
}
