// Stands in for the Unity engine's 2D colliders: an area around the object's position (offsets,
// scale and rotation left out), used for the touch hit test and for trigger messages.
using System;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        /// <summary>Half the width and height of the area.</summary>
        internal abstract Vector2 extents { get; }

        public virtual bool OverlapPoint(Vector2 point) =>
            Math.Abs(point.x - transform.position.x) <= extents.x && Math.Abs(point.y - transform.position.y) <= extents.y;

        internal bool Overlaps(Collider2D other) =>
            Math.Abs(other.transform.position.x - transform.position.x) <= extents.x + other.extents.x &&
            Math.Abs(other.transform.position.y - transform.position.y) <= extents.y + other.extents.y;
    }

    /// <summary>Unity's default size, 1 x 1.</summary>
    public class BoxCollider2D : Collider2D
    {
        internal override Vector2 extents => new Vector2(0.5f, 0.5f);
    }

    /// <summary>Unity's default size, 0.5 x 1.</summary>
    public class CapsuleCollider2D : Collider2D
    {
        internal override Vector2 extents => new Vector2(0.25f, 0.5f);
    }

    /// <summary>Unity's default radius, 0.5.</summary>
    public class CircleCollider2D : Collider2D
    {
        internal override Vector2 extents => new Vector2(0.5f, 0.5f);

        public override bool OverlapPoint(Vector2 point) =>
            Vector3.Distance(new Vector3(point.x, point.y, 0), new Vector3(transform.position.x, transform.position.y, 0)) <= extents.x;
    }
}
