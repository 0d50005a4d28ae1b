// Stand-in for Unity's built-in components: renderers and materials, animation, audio, cameras,
// particles. They keep their state; nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, even a name that matches no shader; Unity's
        /// Shader.Find returns null when no shader of that name is found.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public Material() { }
        public Material(Material source) { name = source.name; shader = source.shader; foreach (var kv in source.props) props[kv.Key] = kv.Value; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public void SetColor(string prop, Color c) { props[prop] = c; }
        public Color GetColor(string prop) { object v; return props.TryGetValue(prop, out v) ? (Color)v : Color.white; }
        public void SetTexture(string prop, Texture t) { props[prop] = t; }
        public Texture GetTexture(string prop) { object v; return props.TryGetValue(prop, out v) ? (Texture)v : null; }
    }

    public class Renderer : Component, ICloneState
    {
        public bool enabled = true;
        Material shared;
        bool ownMaterial;
        /// <summary>Like Unity, the first read gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (shared == null) { shared = new Material { name = name }; ownMaterial = true; }
                if (!ownMaterial) { shared = new Material(shared); ownMaterial = true; }
                return shared;
            }
            set { shared = value; ownMaterial = true; }
        }
        public Material sharedMaterial
        {
            get { if (shared == null) shared = new Material { name = name }; return shared; }
            set { shared = value; ownMaterial = false; }
        }
        /// <summary>
        /// Unlike Unity, a renderer here holds only one material: the getter gives an array of just
        /// that copy, and the setter keeps value[0] and drops the rest.
        /// </summary>
        public Material[] materials { get { return new[] { material }; } set { material = value[0]; } }
        void ICloneState.AfterClone(Component source, Func<object, object> remap) { ownMaterial = false; }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
        public Color color = Color.white;
        public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public bool enabled = true;
        public float minEmission, maxEmission;
        public Vector3 localVelocity;
    }
    public class ParticleAnimator : Component
    {
        public bool autodestruct;
        public bool doesAnimateColor;
    }
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity;
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }
    public enum PlayMode { StopSameLayer, StopAll }

    public class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode;
    }

    public class AnimationState
    {
        public string name;
        public float length;
        public float speed = 1f;
        public float time;
        public int layer;
        public float weight;
        public bool enabled;
        public WrapMode wrapMode = WrapMode.Default;
        public AnimationClip clip;
        public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
    }

    /// <summary>Named clips with a length; Play/CrossFade/Stop; a clip played Once stops after its length.</summary>
    public class Animation : Behaviour, IEnumerable, ICloneState
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public WrapMode wrapMode = WrapMode.Default;
        public AnimationCullingType cullingType;
        public AnimationClip clip;
        public bool playAutomatically = true;

        /// <summary>Adds a clip (the host's part: the inspector's animation list).</summary>
        public void AddClip(AnimationClip c, string name)
        {
            states[name] = new AnimationState { name = name, length = c.length, clip = c, wrapMode = c.wrapMode };
        }
        public void AddClip(string name, float length) { AddClip(new AnimationClip { name = name, length = length }, name); }
        public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }
        public int GetClipCount() { return states.Count; }
        public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }

        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
        public bool Play(string name, PlayMode mode)
        {
            AnimationState s = this[name];
            if (s == null) return false;
            foreach (AnimationState o in states.Values)
                if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) o.enabled = false;
            s.enabled = true; s.time = 0; s.weight = 1;
            return true;
        }
        public void CrossFade(string name) { Play(name); }
        /// <summary>
        /// The fade length is ignored, so the clip switches at once with weight 1 and the others
        /// stop; Unity blends the weights over fadeLength seconds.
        /// </summary>
        public void CrossFade(string name, float fadeLength) { Play(name); }
        public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name, mode); }
        public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0; } }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
        public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

        internal void Step(float dt)
        {
            if (!enabled) return;
            foreach (AnimationState s in states.Values)
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                if (s.time >= s.length && (w == WrapMode.Once || w == WrapMode.Default)) { s.enabled = false; s.time = 0; }
                else if (s.time >= s.length && w == WrapMode.ClampForever) s.time = s.length;
                else if (s.time >= s.length && s.length > 0) s.time %= s.length;
            }
        }
        void ICloneState.AfterClone(Component source, Func<object, object> remap)
        {
            states = new Dictionary<string, AnimationState>();
            foreach (KeyValuePair<string, AnimationState> kv in ((Animation)source).states)
                states[kv.Key] = new AnimationState { name = kv.Value.name, length = kv.Value.length, clip = kv.Value.clip, wrapMode = kv.Value.wrapMode, speed = kv.Value.speed, layer = kv.Value.layer };
        }
    }

    /// <summary>Plays nothing aloud: keeps clip, volume, loop and play state, and ends a clip after its length.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake;
        public float time;
        bool playing, paused;
        public bool isPlaying { get { return playing && !paused; } }
        public void Play() { playing = clip != null; paused = false; time = 0; }
        public void Stop() { playing = false; paused = false; time = 0; }
        public void Pause() { paused = true; }
        /// <summary>
        /// Both overloads are empty, so no state changes and nothing is tracked; Unity plays the
        /// clip once, scaled by the given volume, alongside the source's own clip.
        /// </summary>
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float v) { }
        internal void Step(float dt)
        {
            if (!isPlaying || clip == null) return;
            time += dt * pitch;
            if (time >= clip.length) { if (loop && clip.length > 0) time %= clip.length; else { playing = false; time = 0; } }
        }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    /// <summary>Keeps its settings; ScreenToWorldPoint maps pixels onto an orthographic view.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        public bool orthographic;
        public float depth;
        public int cullingMask = -1;
        public Color backgroundColor = Color.black;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Rect rect = new Rect(0, 0, 1, 1);
        public float nearClipPlane = 0.3f, farClipPlane = 1000f;
        public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g != null ? g.GetComponent<Camera>() : null; } }
        public float pixelWidth { get { return Screen.width * rect.width; } }
        public float pixelHeight { get { return Screen.height * rect.height; } }
        public float aspect { get { return pixelWidth / pixelHeight; } }
        /// <summary>
        /// The orthographic mapping is used even when orthographic is false, so fieldOfView and the
        /// clip planes play no part; for a perspective camera, Unity projects through the view
        /// frustum and takes z as the distance from the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // Orthographic mapping: the view is 2*orthographicSize high, centred on the camera.
            float h = orthographicSize * 2f, w = h * aspect;
            Vector3 local = new Vector3((p.x / pixelWidth - 0.5f) * w, (p.y / pixelHeight - 0.5f) * h, p.z);
            return transform.TransformPoint(local);
        }
        /// <summary>
        /// This is the same orthographic-only mapping in reverse, whatever orthographic is set to.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float h = orthographicSize * 2f, w = h * aspect;
            Vector3 l = transform.InverseTransformPoint(p);
            return new Vector3((l.x / w + 0.5f) * pixelWidth, (l.y / h + 0.5f) * pixelHeight, l.z);
        }
    }
}
