// Part of the engine stand-in (stubs/UnityEngine): audio mixers, the navigation agent, scenes, UI controls,
// events and TextMesh Pro.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }

    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        /// <summary>
        /// Any name is stored and true is returned, whereas Unity's SetFloat returns false for a
        /// name the mixer does not expose as a parameter.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

namespace UnityEngine.AI
{
    /// <summary>Keeps its destination; it does not walk, as there is no navigation mesh.</summary>
    public class NavMeshAgent : Component
    {
        public Vector3 destination { get; private set; }
        public float remainingDistance => Vector3.Distance(transform.position, destination);

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    /// <summary>Scenes are not files here: the sceneLoaded handlers build the loaded scene's objects.</summary>
    public static class SceneManager
    {
        static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        /// <summary>
        /// The load finishes inside this call, sceneLoaded handlers included, whereas Unity's
        /// LoadScene completes it in the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            EngineHost.EndScene();
            active = new Scene { buildIndex = sceneBuildIndex };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            sceneLoaded = null;
            active = default;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta { get; set; }
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    static class Control
    {
        /// <summary>Sets a control's value; a different value raises its change event, the same value raises nothing.</summary>
        internal static void Change<T>(ref T current, T value, UnityEvent<T> changed)
        {
            if (EqualityComparer<T>.Default.Equals(current, value)) return;
            current = value;
            changed.Invoke(value);
        }
    }

    public class Text : Component
    {
        public string text { get; set; } = "";
    }

    public class Button : Component
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Dropdown : Component
    {
        public class OptionData
        {
            public string text { get; set; }

            public OptionData(string text) { this.text = text; }
        }

        int current;

        public List<OptionData> options { get; } = new List<OptionData>();
        public UnityEvent<int> onValueChanged { get; } = new UnityEvent<int>();

        public int value
        {
            get => current;
            // No clamp to the option range here; Unity's Dropdown keeps its value between 0 and
            // the last option's index.
            set => Control.Change(ref current, value, onValueChanged);
        }

        public void ClearOptions() => options.Clear();

        public void AddOptions(List<string> options)
        {
            foreach (string option in options) this.options.Add(new OptionData(option));
        }

        /// <summary>Nothing is drawn here, so there is no caption to refresh.</summary>
        public void RefreshShownValue() { }
    }

    public class Toggle : Component
    {
        bool on;

        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        public bool isOn
        {
            get => on;
            set => Control.Change(ref on, value, onValueChanged);
        }
    }

    public class Slider : Component
    {
        float current;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        public float value
        {
            get => current;
            // Unclamped here, whereas Unity's Slider keeps its value between its minValue and
            // maxValue.
            set => Control.Change(ref current, value, onValueChanged);
        }
    }
}

namespace TMPro
{
    using UnityEngine;

    public enum TextAlignmentOptions { Center }

    public abstract class TMP_Text : Component
    {
        public string text { get; set; } = "";
    }

    public class TextMeshPro : TMP_Text
    {
        public TextAlignmentOptions alignment { get; set; }
        public float fontSize { get; set; }
        public Color color { get; set; }
    }
}
