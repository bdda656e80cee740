// Stands in for the Unity engine's audio (AudioSource, AudioClip, AudioMixer): no sound, only
// clocks. A played clip runs for its length in game time.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; }

        /// <summary>Host: a silent clip of the given length.</summary>
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public float time { get; private set; }

        /// <summary>Host: the clips given to PlayOneShot, in order.</summary>
        public readonly List<AudioClip> playedOneShots = new List<AudioClip>();

        public void Play()
        {
            time = 0;
            isPlaying = clip != null;
        }

        public void Stop()
        {
            time = 0;
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShot) => playedOneShots.Add(oneShot);

        internal void Tick(float deltaTime)
        {
            if (!isPlaying) return;
            time += deltaTime;
            if (time >= clip.length - 1e-4f) Stop();
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}
