// Stand-in for the Unity engine, written for this project: trigger volumes. There is no motion
// and no collision response; the engine only tells scripts when triggers start and stop to overlap.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        public Vector3 center;

        public Rigidbody attachedRigidbody
        {
            get { return GetComponentInParent<Rigidbody>(); }
        }

        internal Vector3 worldCenter
        {
            get { return transform.TransformPoint(center); }
        }

        /// <summary>Half the size of the volume on each world axis.</summary>
        internal virtual Vector3 extents
        {
            get { return Vector3.zero; }
        }

        internal virtual bool isSphere
        {
            get { return false; }
        }

        internal bool Overlaps(Collider other)
        {
            // Boxes are tested as axis-aligned boxes here, with their extents taken from
            // lossyScale and rotation ignored, unlike Unity, where a BoxCollider turns with its
            // transform.
            Vector3 a = worldCenter, b = other.worldCenter, ea = extents, eb = other.extents;
            if (isSphere && other.isSphere)
                return Vector3.Distance(a, b) <= ea.x + eb.x;
            if (isSphere || other.isSphere)
            {
                Collider sphere = isSphere ? this : other, box = isSphere ? other : this;
                Vector3 c = sphere.worldCenter, bc = box.worldCenter, be = box.extents;
                Vector3 closest = new Vector3(Math.Clamp(c.x, bc.x - be.x, bc.x + be.x),
                    Math.Clamp(c.y, bc.y - be.y, bc.y + be.y), Math.Clamp(c.z, bc.z - be.z, bc.z + be.z));
                return Vector3.Distance(c, closest) <= sphere.extents.x;
            }
            return Math.Abs(a.x - b.x) <= ea.x + eb.x && Math.Abs(a.y - b.y) <= ea.y + eb.y && Math.Abs(a.z - b.z) <= ea.z + eb.z;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override bool isSphere
        {
            get { return true; }
        }

        internal override Vector3 extents
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
                return new Vector3(r, r, r);
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Vector3 extents
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Vector3(Math.Abs(size.x * s.x) / 2f, Math.Abs(size.y * s.y) / 2f, Math.Abs(size.z * s.z) / 2f);
            }
        }
    }
}
