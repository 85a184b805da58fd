// Stand-in for the Unity engine's built-in components (animation, audio, particles, renderers, canvas, colliders, 2D physics, camera): they keep their state; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine {
    public class Animator : Behaviour {
        Dictionary<string, object> parametersValue = new Dictionary<string, object>();
        HashSet<string> triggersValue = new HashSet<string>();
        int createdAs;

        public Animator() { createdAs = GetInstanceID(); }

        // Instantiate copies fields one by one; a copy starts from the default parameters, as a new Animator does.
        Dictionary<string, object> parameters { get { Own(); return parametersValue; } }
        HashSet<string> triggers { get { Own(); return triggersValue; } }
        void Own() {
            if (createdAs == GetInstanceID()) return;
            createdAs = GetInstanceID();
            parametersValue = new Dictionary<string, object>();
            triggersValue = new HashSet<string>();
        }

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void Rebind() { parameters.Clear(); triggers.Clear(); }
    }

    public class AudioSource : Behaviour {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, since no clip ever ends here; Unity sets it false when
        /// a clip that does not loop finishes.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Plays nothing and leaves isPlaying as it was; Unity plays the clip once on this source.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class ParticleSystem : Component {
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }

        public void Play() { Play(true); }
        public void Play(bool withChildren) {
            isPlaying = true; isPaused = false;
            if (withChildren) foreach (ParticleSystem p in Children()) { p.isPlaying = true; p.isPaused = false; }
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) {
            isPlaying = false; isPaused = false;
            if (withChildren) foreach (ParticleSystem p in Children()) { p.isPlaying = false; p.isPaused = false; }
        }

        IEnumerable<ParticleSystem> Children() {
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) yield return p;
        }
    }

    public class Renderer : Component {
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite { get; set; }
    }

    public class ParticleSystemRenderer : Renderer { }

    public class Canvas : Behaviour {
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }

    public class Collider : Component {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider {
    }

    public class Rigidbody2D : Component {
        static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();

        public Vector2 velocity { get; set; }
        public bool isKinematic { get; set; }

        void Awake() { if (!bodies.Contains(this)) bodies.Add(this); }
        void OnEnable() { if (!bodies.Contains(this)) bodies.Add(this); }
        void OnDisable() { bodies.Remove(this); }
        void OnDestroy() { bodies.Remove(this); }

        // One physics step: moves the body by its velocity (no gravity, no collisions).
        internal void FixedStep(float dt) {
            // Kinematic bodies stay put here, while Unity still moves a kinematic Rigidbody2D by
            // its velocity.
            if (isKinematic || destroyed || gameObject == null || !gameObject.activeInHierarchy) return;
            Vector3 p = transform.position;
            transform.position = new Vector3(p.x + velocity.x * dt, p.y + velocity.y * dt, p.z);
        }

        internal static void StepAll(float dt) {
            bodies.RemoveAll(b => b.destroyed);
            foreach (Rigidbody2D b in bodies.ToArray()) b.FixedStep(dt);
        }

    }

    public class Camera : Behaviour {
    }
}
