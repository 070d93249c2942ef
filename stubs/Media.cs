// Stand-in for the engine's data and playback parts (UnityEngine): renderers, materials, GUI elements,
// lights, particles, sounds and the legacy animation player. Nothing is drawn or heard: each keeps the
// state the game's scripts set and read, and playback runs on the frame clock.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        public Texture mainTexture;

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

        public void SetColor(string propertyName, Color color)
        {
            colors[propertyName] = color;
        }

        public Color GetColor(string propertyName)
        {
            return colors.TryGetValue(propertyName, out Color c) ? c : Color.white;
        }

        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            offsets[propertyName] = offset;
        }

        public Vector2 GetTextureOffset(string propertyName)
        {
            return offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero;
        }

        public void SetTextureScale(string propertyName, Vector2 scale)
        {
            scales[propertyName] = scale;
        }

        public Vector2 GetTextureScale(string propertyName)
        {
            return scales.TryGetValue(propertyName, out Vector2 v) ? v : new Vector2(1, 1);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        private Material materialField;

        public Material material { get { return materialField ?? (materialField = new Material()); } set { materialField = value; } }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public float startSize = 1;
        public Color startColor = Color.white;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>
        /// This body is empty because the stub keeps no particles, while the engine's Clear removes
        /// every particle the system has alive.
        /// </summary>
        public void Clear()
        {
        }
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    // Sound runs on the real clock: time scale does not pause it, Pause does.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        private bool playing;
        private bool paused;
        private float startedAt;
        private float pausedAt;
        private float oneShotsEnd;
        // Host side: every clip played, by Play or PlayOneShot, in order.
        public List<AudioClip> played = new List<AudioClip>();

        public bool isPlaying
        {
            get
            {
                bool clipPlays = playing && !paused && clip != null && (loop || Engine.RealTime - startedAt < clip.length);
                return clipPlays || Engine.RealTime < oneShotsEnd;
            }
        }

        public void Play()
        {
            if (paused)
                startedAt += Engine.RealTime - pausedAt;
            else
                startedAt = Engine.RealTime;
            playing = true;
            paused = false;
            if (clip != null)
                played.Add(clip);
        }

        public void Stop()
        {
            playing = false;
            paused = false;
        }

        public void Pause()
        {
            if (playing && !paused)
            {
                paused = true;
                pausedAt = Engine.RealTime;
            }
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            // volumeScale is not used here, while the engine plays the clip at the source's volume
            // times this scale.
            if (clip == null)
                return;
            played.Add(clip);
            oneShotsEnd = System.Math.Max(oneShotsEnd, Engine.RealTime + clip.length);
        }

        internal override Component Copy()
        {
            AudioSource copy = (AudioSource)base.Copy();
            copy.played = new List<AudioClip>();
            return copy;
        }
    }

    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public enum AnimationBlendMode
    {
        Blend
    }

    public class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode;

        public AnimationClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float speed = 1;
        public int layer;
        public WrapMode wrapMode;
        public AnimationBlendMode blendMode;
        public float weight;
        public float time;
        public bool enabled;

        public float length { get { return clip.length; } }

        internal AnimationState Copy()
        {
            return (AnimationState)MemberwiseClone();
        }
    }

    // The legacy animation player: a started state plays at its speed; Once and Default stop at its
    // length, Loop wraps, ClampForever holds the end and stays playing; starting a state stops the
    // others on its layer.
    public class Animation : Behaviour
    {
        private List<AnimationState> states = new List<AnimationState>();
        private List<string> queued = new List<string>();
        public AnimationClip clip;
        public WrapMode wrapMode;

        public AnimationState this[string name]
        {
            get { return states.FirstOrDefault(s => s.name == name); }
        }

        public bool isPlaying { get { return states.Any(s => s.enabled); } }

        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { name = newName, clip = clip, wrapMode = clip.wrapMode });
            if (this.clip == null)
                this.clip = clip;
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.enabled;
        }

        public bool Play()
        {
            return clip != null && Play(states.First(s => s.clip == clip).name);
        }

        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null)
                return false;
            foreach (AnimationState other in states)
                if (other != s && other.layer == s.layer)
                    Stop(other);
            if (!s.enabled)
                s.time = 0;
            s.enabled = true;
            s.weight = 1;
            return true;
        }

        /// <summary>
        /// This switches at once, while the engine fades the state in over 0.3 seconds by default
        /// as it fades out the others on the layer.
        /// </summary>
        public void CrossFade(string animation)
        {
            Play(animation);
        }

        public void CrossFade(string animation, float fadeLength)
        {
            // fadeLength is ignored, so this acts exactly as Play.
            Play(animation);
        }

        public void Blend(string animation, float targetWeight, float fadeLength)
        {
            AnimationState s = this[animation];
            if (s == null)
                return;
            if (!s.enabled)
                s.time = 0;
            // The weight jumps to targetWeight at once, while the engine moves it there over
            // fadeLength.
            s.weight = targetWeight;
            s.enabled = targetWeight > 0;
        }

        public void PlayQueued(string animation)
        {
            AnimationState s = this[animation];
            if (s != null && states.Any(o => o.enabled && o.layer == s.layer))
                queued.Add(animation);
            else
                Play(animation);
        }

        public void Stop()
        {
            foreach (AnimationState s in states)
                Stop(s);
        }

        // A stopped state weighs nothing.
        private static void Stop(AnimationState s)
        {
            s.enabled = false;
            s.weight = 0;
            s.time = 0;
        }

        internal void Advance(float deltaTime)
        {
            foreach (AnimationState s in states.Where(s => s.enabled))
            {
                s.time += deltaTime * s.speed;
                WrapMode mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                if (s.time < s.length)
                    continue;
                // PingPong wraps back to the start here, the same as Loop, while the engine plays
                // the clip backward after each end.
                if (mode == WrapMode.Loop || mode == WrapMode.PingPong)
                    s.time = s.length > 0 ? s.time % s.length : 0;
                else if (mode == WrapMode.ClampForever)
                    s.time = s.length;
                else
                    Stop(s);
            }
            foreach (string name in queued.ToList())
                if (!states.Any(o => o.enabled && o.layer == this[name].layer))
                {
                    queued.Remove(name);
                    Play(name);
                }
        }

        internal override Component Copy()
        {
            Animation copy = (Animation)base.Copy();
            copy.states = states.Select(s => s.Copy()).ToList();
            copy.queued = new List<string>();
            return copy;
        }
    }
}
