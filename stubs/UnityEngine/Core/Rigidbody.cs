// Stand-in for the Unity engine, written for this project: a body's physical state. Nothing moves
// it; forces only change its velocity while it is not kinematic.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;

        /// <summary>For a body of mass 1: a force acts over the frame, an impulse at once.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (!isKinematic)
                velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;
        }
    }
}
