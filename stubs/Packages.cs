// Stand-in for Unity's audio and scene loading and its UI, Input System and Cinemachine packages, not
// the engine or the packages: the members called, and the host's Press/Release and Register.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() // plays here by logging the clip's name
        {
            isPlaying = true;
            Debug.Log("som: " + clip.name);
        }
    }
}

namespace UnityEngine.Audio
{
    class NamespaceMarker { } // only so that the namespace a using names exists
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        float current;
        public float maxValue = 1;
        public float value { get => current; set => current = Math.Clamp(value, 0, maxValue); }
        public float normalizedValue => current / maxValue;
    }

    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new();
        static Scene active;

        // Stand-in only: the host builds each scene in code under its name.
        public static void Register(string sceneName, Action build) => builders[sceneName] = build;
        public static Scene GetActiveScene() => active;

        // Destroys what is not kept by DontDestroyOnLoad, then builds the named scene.
        public static void LoadScene(string sceneName)
        {
            foreach (var g in GameObject.all.ToList())
                if (g.transform.parent == null && !g.keep && !g.destroyed) Object.Destroy(g);
            active = new Scene { name = sceneName };
            builders[sceneName]();
        }
    }
}

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        readonly string binding;
        readonly Dictionary<string, string> parts = new();
        bool actuated;
        public event Action<CallbackContext> started, performed, canceled;

        public InputAction(string name = null, string binding = null) => this.binding = binding;

        public struct CallbackContext
        {
            internal object value;
            internal int phase;
            public bool performed => phase == 2;
            public bool canceled => phase == 3;
            public T ReadValue<T>() where T : struct => (T)value;
        }

        public struct CompositeSyntax
        {
            internal InputAction action;
            public CompositeSyntax With(string name, string binding)
            {
                action.parts[name] = binding;
                return this;
            }
        }

        // Only the 2D vector composite: up, down, left and right keys added up.
        public CompositeSyntax AddCompositeBinding(string composite) => new CompositeSyntax { action = this };
        public void Enable() { if (!InputSystem.enabledActions.Contains(this)) InputSystem.enabledActions.Add(this); }
        public void Disable() => InputSystem.enabledActions.Remove(this);
        internal bool Uses(string path) => binding == path || parts.ContainsValue(path);

        float Pressed(string path) => path != null && InputSystem.pressed.Contains(path) ? 1 : 0;

        // Actuation starts (started, performed), changes (performed) or ends (canceled, at zero).
        internal void Update()
        {
            var vector = new Vector2(Pressed(parts.GetValueOrDefault("right")) - Pressed(parts.GetValueOrDefault("left")),
                Pressed(parts.GetValueOrDefault("up")) - Pressed(parts.GetValueOrDefault("down")));
            object value = parts.Count > 0 ? vector : Pressed(binding);
            bool before = actuated;
            actuated = parts.Count > 0 ? vector != Vector2.zero : Pressed(binding) > 0;
            if (actuated && !before) started?.Invoke(new CallbackContext { value = value, phase = 1 });
            if (actuated) performed?.Invoke(new CallbackContext { value = value, phase = 2 });
            if (!actuated && before) canceled?.Invoke(new CallbackContext { value = value, phase = 3 });
        }
    }

    // Stand-in host: presses and releases control paths such as "<Keyboard>/space".
    public static class InputSystem
    {
        internal static readonly HashSet<string> pressed = new();
        internal static readonly List<InputAction> enabledActions = new();

        public static void Press(string path) { if (pressed.Add(path)) Changed(path); }
        public static void Release(string path) { if (pressed.Remove(path)) Changed(path); }

        static void Changed(string path)
        {
            foreach (var a in enabledActions.ToList())
                if (a.Uses(path)) a.Update();
        }
    }
}

namespace UnityEngine.InputSystem.Composites
{
    class NamespaceMarker { } // only so that the namespace a using names exists
}

namespace Cinemachine
{
    using UnityEngine;

    public class CinemachineTargetGroup : MonoBehaviour
    {
        public struct Target { public Transform target; public float weight, radius; }
        public Target[] m_Targets = new Target[0];

        public void AddMember(Transform t, float weight, float radius) =>
            m_Targets = m_Targets.Append(new Target { target = t, weight = weight, radius = radius }).ToArray();
        public void RemoveMember(Transform t) => m_Targets = m_Targets.Where(m => m.target != t).ToArray();
    }
}
