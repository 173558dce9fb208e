// Part of the engine stand-in (stubs/UnityEngine): the engine's components. No physics solver, no animation
// playback, no sound output and no drawing: each keeps the state that the scripts set and read back.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A body that forces push: no integration, no gravity, no collisions.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1f;
        public bool isKinematic { get; set; }

        /// <summary>Adds force / mass to the velocity; a kinematic body takes no force.</summary>
        public void AddForce(Vector3 force)
        {
            if (!isKinematic) velocity += force / mass;
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string state;

        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state) { this.state = state; }

        public bool IsName(string name) => state == name;
    }

    /// <summary>Marks what touches something else; the host delivers the trigger messages.</summary>
    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject { get; }

        public Collision(GameObject other) { gameObject = other; }
    }

    /// <summary>A blank placeholder for a sound file.</summary>
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Material : Object { }

    public class Font : Object
    {
        public Material material { get; set; } = new Material();
    }

    public class Renderer : Component
    {
        public Material sharedMaterial { get; set; }
    }

    public enum TextAnchor { MiddleCenter }

    public class TextMesh : Component
    {
        public Font font { get; set; }
        public TextAnchor anchor { get; set; }
        public int fontSize { get; set; }
        public Color color { get; set; }
        public string text { get; set; }

        internal override void Attached() => gameObject.AddComponent<Renderer>();
    }
}
