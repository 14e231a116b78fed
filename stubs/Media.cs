// Stand-in for the Unity engine (UnityEngine): sound, effects and drawing, written from what the game's
// scripts call. Nothing is heard or drawn here: each keeps its state for the host to show, and each
// sound or effect that starts prints one line with its name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool playOnAwake;
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Sound(clip);
        }

        public void Pause() => isPlaying = false;

        /// <summary>
        /// Restarts through Play, printing the sound line again; Unity's UnPause resumes the clip
        /// from where Pause stopped it.
        /// </summary>
        public void UnPause() => Play();

        /// <summary>
        /// Ignores volumeScale; Unity plays the clip once with its volume scaled by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => Sound(clip);

        internal override void OnAwake()
        {
            if (playOnAwake) Play();
        }

        void Sound(AudioClip sound) => Console.WriteLine("sound: " + sound?.name + " (" + name + ")");
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public MinMaxGradient startColor;

        public MainModule main => new MainModule(this);

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("effect: " + name);
        }

        public void Stop() => isPlaying = false;

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system) => this.system = system;

            public MinMaxGradient startColor { get => system.startColor; set => system.startColor = value; }
        }

        public struct MinMaxGradient
        {
            public Color colorMin, colorMax;

            public MinMaxGradient(Color min, Color max)
            {
                colorMin = min;
                colorMax = max;
            }

            public override string ToString() => colorMin + " to " + colorMax;
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material(string name) => this.name = name;

        public Vector2 mainTextureOffset { get; set; }

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public class Canvas : Component { }
}
