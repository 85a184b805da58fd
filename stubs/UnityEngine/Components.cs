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
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
        public void SetTrigger(string name) { triggers.Add(name); }
        public void ResetTrigger(string name) { triggers.Remove(name); }
        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { }
        public void Rebind() { parameters.Clear(); triggers.Clear(); }
    }

    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    public class AudioSource : Behaviour {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Play(ulong delay) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = true; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class ParticleSystem : Component {
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public bool isStopped { get { return !isPlaying && !isPaused; } }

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
        public void Pause() { if (isPlaying) { isPlaying = false; isPaused = true; } }
        public void Clear() { }

        IEnumerable<ParticleSystem> Children() {
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) yield return p;
        }
    }

    public class Renderer : Component {
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public Material material { get; set; }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public bool isVisible { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }

    public class ParticleSystemRenderer : Renderer { }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour {
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool overrideSorting { get; set; }
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
    }

    public class Collider : Component {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class Rigidbody2D : Component {
        static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();

        public Vector2 velocity { get; set; }
        public bool isKinematic { get; set; }
        public float angularVelocity { get; set; }
        public Vector2 position {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        void Awake() { if (!bodies.Contains(this)) bodies.Add(this); }
        void OnEnable() { if (!bodies.Contains(this)) bodies.Add(this); }
        void OnDisable() { bodies.Remove(this); }
        void OnDestroy() { bodies.Remove(this); }

        // One physics step: moves the body by its velocity (no gravity, no collisions).
        internal void FixedStep(float dt) {
            if (isKinematic || destroyed || gameObject == null || !gameObject.activeInHierarchy) return;
            Vector3 p = transform.position;
            transform.position = new Vector3(p.x + velocity.x * dt, p.y + velocity.y * dt, p.z);
        }

        internal static void StepAll(float dt) {
            bodies.RemoveAll(b => b.destroyed);
            foreach (Rigidbody2D b in bodies.ToArray()) b.FixedStep(dt);
        }

        public void MovePosition(Vector2 target) { position = target; }
        public void AddForce(Vector2 force) { velocity += force; }
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour {
        static Camera mainCamera;

        public static Camera main {
            get {
                if (mainCamera == null) {
                    foreach (Camera c in FindObjectsOfType<Camera>()) if (c.gameObject.tag == "MainCamera") { mainCamera = c; break; }
                }
                if (mainCamera == null) {
                    var go = new GameObject("Main Camera") { tag = "MainCamera" };
                    mainCamera = go.AddComponent<Camera>();
                }
                return mainCamera;
            }
        }

        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float depth { get; set; }
        public Color backgroundColor { get; set; } = Color.black;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public int cullingMask { get; set; } = -1;

        public Vector3 ScreenToWorldPoint(Vector3 position) {
            float unitsPerPixel = orthographicSize * 2f / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * unitsPerPixel, c.y + (position.y - Screen.height / 2f) * unitsPerPixel, c.z + position.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 position) {
            float pixelsPerUnit = Screen.height / (orthographicSize * 2f);
            Vector3 c = transform.position;
            return new Vector3(Screen.width / 2f + (position.x - c.x) * pixelsPerUnit, Screen.height / 2f + (position.y - c.y) * pixelsPerUnit, position.z - c.z);
        }
    }
}
