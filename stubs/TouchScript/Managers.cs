// Replaces the parts of TouchScript that src/TouchScript leaves out: the shared gesture and layer
// managers. Touches come from the fingers the host sets on the Unity stand-in's Input.
using System;
using System.Collections.Generic;
using System.Linq;
using TouchScript.Gestures;
using TouchScript.Pointers;
using UnityEngine;

namespace TouchScript
{
    public interface IGestureManager
    {
        void AddGesture(Gesture gesture);
        void RemoveGesture(Gesture gesture);
    }

    public interface ILayerManager
    {
        /// <summary>The object a touch at this point hits, or null.</summary>
        GameObject GetTarget(Vector2 position);
    }
}

namespace TouchScript.Core
{
    /// <summary>Turns new, moved and ended touches into the gestures' events, every frame.</summary>
    public sealed class GestureManagerInstance : MonoBehaviour, IGestureManager
    {
        private static GestureManagerInstance instance;
        private readonly List<Gesture> gestures = new List<Gesture>();
        private readonly Dictionary<int, Pointer> pointers = new Dictionary<int, Pointer>();

        public static IGestureManager Instance
        {
            get
            {
                if (instance != null) return instance;
                var gameObject = new GameObject("GestureManager");
                DontDestroyOnLoad(gameObject);
                return instance = gameObject.AddComponent<GestureManagerInstance>();
            }
        }

        public void AddGesture(Gesture gesture)
        {
            if (!gestures.Contains(gesture)) gestures.Add(gesture);
        }

        public void RemoveGesture(Gesture gesture)
        {
            gestures.Remove(gesture);
        }

        private void Update()
        {
            foreach (var pointer in pointers.Values.Where(p => !Input.fingers.ContainsKey(p.Id)).ToList())
            {
                pointers.Remove(pointer.Id);
                Send(pointer, g => g.PointerReleased(pointer));
            }
            foreach (var finger in Input.fingers)
            {
                if (!pointers.TryGetValue(finger.Key, out var pointer))
                {
                    pointer = pointers[finger.Key] = new Pointer(finger.Key, finger.Value, LayerManager.Instance.GetTarget(finger.Value));
                    Send(pointer, g => g.PointerPressed(pointer));
                }
                else if (pointer.Position.x != finger.Value.x || pointer.Position.y != finger.Value.y)
                {
                    pointer.PreviousPosition = pointer.Position;
                    pointer.Position = finger.Value;
                    Send(pointer, g => g.PointerMoved(pointer));
                }
            }
        }

        /// <summary>To the enabled gestures of the object the touch began on.</summary>
        private void Send(Pointer pointer, Action<Gesture> message)
        {
            foreach (var gesture in gestures.Where(g => pointer.Target != null && g.gameObject == pointer.Target).ToList())
                message(gesture);
        }
    }

    /// <summary>Finds what a touch hits: an enabled 2D collider under the point, on an active
    /// object; the nearest to the camera (lowest z) where several are.</summary>
    public sealed class LayerManagerInstance : ILayerManager
    {
        public static LayerManagerInstance Instance { get; } = new LayerManagerInstance();

        public GameObject GetTarget(Vector2 position)
        {
            return UnityEngine.Object.FindObjectsOfType<Collider2D>()
                .Where(c => c.enabled && c.OverlapPoint(position))
                .OrderBy(c => c.transform.position.z)
                .Select(c => c.gameObject).FirstOrDefault();
        }
    }
}

namespace TouchScript.Pointers
{
    /// <summary>One touch being followed, from the object it began on.</summary>
    public class Pointer
    {
        public int Id { get; }
        public Vector2 Position { get; internal set; }
        public Vector2 PreviousPosition { get; internal set; }
        public GameObject Target { get; }

        internal Pointer(int id, Vector2 position, GameObject target)
        {
            Id = id;
            Position = PreviousPosition = position;
            Target = target;
        }
    }
}
