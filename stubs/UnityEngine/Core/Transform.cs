// Stand-in for the Unity engine, written for this project: position, rotation and scale in a
// hierarchy. Setting parent keeps the world position, rotation and scale, as in Unity.
using System.Collections.Generic;
using M = System.Numerics.Matrix4x4;

namespace UnityEngine
{
    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        internal void TakeOver(Transform old)
        {
            localPos = old.localPos;
            localRot = old.localRot;
            localScl = old.localScl;
            parentTransform = old.parentTransform;
            children = old.children;
            foreach (Transform c in children)
                c.parentTransform = this;
            if (parentTransform != null)
                parentTransform.children[parentTransform.children.IndexOf(old)] = this;
        }

        public Vector3 localPosition
        {
            get { return localPos; }
            set { localPos = value; }
        }

        public Quaternion localRotation
        {
            get { return localRot; }
            set { localRot = value; }
        }

        public Vector3 localScale
        {
            get { return localScl; }
            set { localScl = value; }
        }

        static Vector3 Scale(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        static System.Numerics.Vector3 N(Vector3 v)
        {
            return new System.Numerics.Vector3(v.x, v.y, v.z);
        }

        static Vector3 U(System.Numerics.Vector3 v)
        {
            return new Vector3(v.X, v.Y, v.Z);
        }

        internal M localToWorld
        {
            get
            {
                M local = M.CreateScale(N(localScl))
                    * M.CreateFromQuaternion(new System.Numerics.Quaternion(localRot.x, localRot.y, localRot.z, localRot.w))
                    * M.CreateTranslation(N(localPos));
                return parentTransform == null ? local : local * parentTransform.localToWorld;
            }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            return U(System.Numerics.Vector3.Transform(N(p), localToWorld));
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            M inverse;
            M.Invert(localToWorld, out inverse);
            return U(System.Numerics.Vector3.Transform(N(p), inverse));
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
            set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
            set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScl : Scale(parentTransform.lossyScale, localScl); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            // Nothing stops newParent from being this transform or one of its descendants, which
            // Unity refuses, so such a call here would leave a cycle in the hierarchy.
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            if (worldPositionStays)
            {
                rotation = rot;
                position = pos;
                Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
                localScl = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
            }
            World.Refresh(gameObject);
        }

        public Transform GetChild(int index)
        {
            // An index out of range throws the list's ArgumentOutOfRangeException, whereas Unity
            // throws a UnityException saying the child is out of bounds.
            return children[index];
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.Self ? rotation * translation : translation;
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self)
                localRot = localRot * Quaternion.Euler(eulers);
            else
                rotation = Quaternion.Euler(eulers) * rotation;
        }
    }
}
