// Stands in for the Unity engine's animation and drawing (Animator, SpriteRenderer, CanvasGroup,
// VideoPlayer, TextMeshProUGUI): nothing is drawn, the state is kept for the scripts to read.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>The controller assets are not in the files: parameters are stored and read back,
    /// and the state changes only when the host plays one by name. A state lasts 1 s.</summary>
    public class Animator : Behaviour
    {
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private Dictionary<string, float> floats = new Dictionary<string, float>();
        private string state = "";
        private float normalizedTime;

        public void SetTrigger(string name) => bools[name] = true;
        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetFloat(string name, float value) => floats[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;

        /// <summary>Host: enters the named state from its start.</summary>
        public void Play(string stateName)
        {
            state = stateName;
            normalizedTime = 0;
        }

        /// <summary>A stateNameHash of 0 sets the current state's time.</summary>
        public void Play(int stateNameHash, int layer, float normalizedTime) => this.normalizedTime = normalizedTime;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state, normalizedTime);

        internal void Tick(float deltaTime) => normalizedTime += deltaTime;

        internal override Component Clone(GameObject owner)
        {
            var copy = (Animator)base.Clone(owner);
            copy.bools = new Dictionary<string, bool>(bools);
            copy.floats = new Dictionary<string, float>(floats);
            return copy;
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string state;
        public float normalizedTime { get; }

        internal AnimatorStateInfo(string state, float normalizedTime)
        {
            this.state = state;
            this.normalizedTime = normalizedTime;
        }

        public bool IsName(string name) => state == name;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Color color = new Color(1, 1, 1);
        public Sprite sprite;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
    }

    public class VideoPlayer : Behaviour
    {
        public VideoClip clip;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
        public UnityEngine.Color color;
    }
}
