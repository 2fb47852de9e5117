// Stand-in for the Unity engine (not this project's code): the built-in components the game uses.
// Nothing is drawn or heard; each keeps the state its callers set and read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineLoop.AllObjects())
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c) return c;
                return null;
            }
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;

        /// <summary>A push over one physics step of 0.02 s.</summary>
        public void AddForce(Vector3 force) { velocity += force * (0.02f / mass); }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>For the host: what is under the crosshair.</summary>
        public static GameObject aimed;

        /// <summary>Answers with the aimed object while it is there and active.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            if (aimed == null || !aimed.activeInHierarchy) return false;
            hitInfo.transform = aimed.transform;
            return true;
        }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public class AnimationState
    {
        public WrapMode wrapMode;
    }

    /// <summary>Every clip is a placeholder that plays for ClipLength seconds: Once stops after
    /// it, Loop keeps playing.</summary>
    public class Animation : Behaviour
    {
        public const float ClipLength = 1f;
        public WrapMode wrapMode;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        float playStart;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState state))
                    states[name] = state = new AnimationState();
                return state;
            }
        }

        /// <summary>The clip playing now, or null.</summary>
        public string playingClip { get { return isPlaying ? playing : null; } }

        public bool isPlaying
        {
            get
            {
                if (playing == null) return false;
                WrapMode mode = this[playing].wrapMode == WrapMode.Default ? wrapMode : this[playing].wrapMode;
                return mode == WrapMode.Loop || Time.time - playStart < ClipLength;
            }
        }

        public void CrossFade(string animation)
        {
            playing = animation;
            playStart = Time.time;
        }

        public void Stop() { playing = null; }
    }

    public class Texture2D : Object
    {
        readonly Color[] pixels;
        readonly int width;

        public Texture2D(int width, int height)
        {
            this.width = width;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
        public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
        public void Apply() { }
    }

    /// <summary>A full-screen image: the texture tinted by color.</summary>
    public class GUITexture : Behaviour
    {
        public Texture2D texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }
}
