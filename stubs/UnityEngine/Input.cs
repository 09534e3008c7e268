// Stand-in for the engine's input: the host says which keys are held each frame; the old Input
// class and the Input System's actions, gamepad and mouse read them.
using System;
using System.Collections.Generic;
using UnityEngine.InputSystem;

namespace UnityEngine
{
    /// <summary>
    /// Only the F key exists here; Unity's KeyCode names every key.
    /// </summary>
    public enum KeyCode { F }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();

        /// <summary>Keys by name: a d w s space escape e f mouse0 mouse1.</summary>
        internal static void Hold(ICollection<string> keys)
        {
            before = held;
            held = new HashSet<string>(keys);
            foreach (InputAction action in InputAction.enabled.ToArray()) action.Update();
        }

        internal static bool Held(string key) => held.Contains(key);
        static bool Down(string key) => held.Contains(key) && !before.Contains(key);

        public static bool GetKeyDown(KeyCode key) => Down(key.ToString().ToLowerInvariant());
        public static bool GetMouseButtonDown(int button) => Down("mouse" + button);

        /// <summary>
        /// The axis name is ignored, so every axis reads d minus a and GetAxisRaw("Vertical") gives
        /// the horizontal value too; Unity reads the named axis from the Input Manager.
        /// </summary>
        public static float GetAxisRaw(string axisName) => (Held("d") ? 1 : 0) - (Held("a") ? 1 : 0);
    }
}

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        internal static readonly List<InputAction> enabled = new List<InputAction>();
        readonly List<string> keys = new List<string>();
        readonly Dictionary<string, string> parts = new Dictionary<string, string>();
        object value;

        public event Action<CallbackContext> started, performed, canceled;

        /// <summary>
        /// The name is ignored here, while Unity's InputAction keeps it as its name.
        /// </summary>
        public InputAction(string name = null, string binding = null)
        {
            if (binding != null) keys.Add(Key(binding));
        }

        public struct CallbackContext
        {
            internal object value;
            public TValue ReadValue<TValue>() where TValue : struct => (TValue)value;
        }

        public struct CompositeSyntax
        {
            internal InputAction action;

            public CompositeSyntax With(string name, string binding)
            {
                action.parts[name] = Key(binding);
                return this;
            }
        }

        /// <summary>Only the digital 2D vector: each part of Up, Down, Left, Right gives 0 or 1.</summary>
        public CompositeSyntax AddCompositeBinding(string composite) => new CompositeSyntax { action = this };

        public void Enable()
        {
            if (enabled.Contains(this)) return;
            value = Released;
            enabled.Add(this);
        }

        public void Disable() => enabled.Remove(this);

        /// <summary>Started on press, performed on press and change, canceled on release.</summary>
        internal void Update()
        {
            object now = Read();
            bool was = !value.Equals(Released), on = !now.Equals(Released), changed = !now.Equals(value);
            value = now;
            CallbackContext context = new CallbackContext { value = now };
            if (on && !was) Engine.Safely(() => started?.Invoke(context));
            if (on && changed) Engine.Safely(() => performed?.Invoke(context));
            if (!on && was) Engine.Safely(() => canceled?.Invoke(context));
        }

        object Released => parts.Count > 0 ? Vector2.zero : (object)0f;

        object Read()
        {
            float Part(string name) => parts.ContainsKey(name) && Input.Held(parts[name]) ? 1 : 0;
            if (parts.Count > 0) return new Vector2(Part("Right") - Part("Left"), Part("Up") - Part("Down"));
            return keys.Exists(Input.Held) ? 1f : 0f;
        }

        static string Key(string binding) => binding.Substring(binding.LastIndexOf('/') + 1);
    }

    public class Vector2Control
    {
        Vector2 value;
        public Vector2 ReadValue() => value;
        /// <summary>The host's hand on the control.</summary>
        public void Set(Vector2 value) => this.value = value;
    }

    public class Gamepad
    {
        public Vector2Control leftStick { get; } = new Vector2Control();
    }

    public class Mouse
    {
        public static Mouse current { get; } = new Mouse();
        public Vector2Control position { get; } = new Vector2Control();
        /// <summary>
        /// This only records the position; Unity's WarpCursorPosition also moves the system
        /// pointer.
        /// </summary>
        public void WarpCursorPosition(Vector2 position) => this.position.Set(position);
    }

    public static class InputSystem
    {
        static readonly List<object> devices = new List<object>();

        public static void AddDevice(Gamepad device) => devices.Add(device);
        public static void RemoveDevice(Gamepad device) => devices.Remove(device);
        public static TDevice GetDevice<TDevice>() where TDevice : class => (TDevice)devices.Find(d => d is TDevice);
    }
}
