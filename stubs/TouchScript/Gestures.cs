// Replaces TouchScript's gestures with the ones the scripts use: Press, Release, LongPress (a
// field type only) and Transform. An enabled gesture registers with GestureManager.Instance,
// which hands it the touches that began on its object.
using System;
using TouchScript.Pointers;
using UnityEngine;

namespace TouchScript.Gestures
{
    public abstract class Gesture : MonoBehaviour
    {
        private void OnEnable()
        {
            GestureManager.Instance.AddGesture(this);
        }

        private void OnDisable()
        {
            GestureManager.Instance.RemoveGesture(this);
        }

        internal virtual void PointerPressed(Pointer pointer)
        {
        }

        internal virtual void PointerMoved(Pointer pointer)
        {
        }

        internal virtual void PointerReleased(Pointer pointer)
        {
        }

        protected void Raise(EventHandler<EventArgs> handler, Pointer pointer)
        {
            handler?.Invoke(this, PointerEventArgs.GetCachedEventArgs(new[] { pointer }));
        }
    }

    /// <summary>Pressed: a touch begins on the object.</summary>
    public class PressGesture : Gesture
    {
        public event EventHandler<EventArgs> Pressed;

        internal override void PointerPressed(Pointer pointer) => Raise(Pressed, pointer);
    }

    /// <summary>Released: a touch that began on the object ends.</summary>
    public class ReleaseGesture : Gesture
    {
        public event EventHandler<EventArgs> Released;

        internal override void PointerReleased(Pointer pointer) => Raise(Released, pointer);
    }

    public class LongPressGesture : Gesture
    {
    }
}

namespace TouchScript.Gestures.TransformGestures
{
    /// <summary>Drags its object along with a touch that began on it; Transformed tells of each
    /// move.</summary>
    public class TransformGesture : Gesture
    {
        public event EventHandler<EventArgs> Transformed;

        internal override void PointerMoved(Pointer pointer)
        {
            transform.position += new Vector3(pointer.Position.x - pointer.PreviousPosition.x, pointer.Position.y - pointer.PreviousPosition.y, 0);
            Raise(Transformed, pointer);
        }
    }
}
