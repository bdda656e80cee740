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

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 extents => new Vector2(size.x / 2, size.y / 2);
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(0.5f, 1);
        internal override Vector2 extents => new Vector2(size.x / 2, size.y / 2);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 extents => new Vector2(radius, radius);

        public override bool OverlapPoint(Vector2 point) =>
            Vector3.Distance(new Vector3(point.x, point.y, 0), new Vector3(transform.position.x, transform.position.y, 0)) <= radius;
    }
}
