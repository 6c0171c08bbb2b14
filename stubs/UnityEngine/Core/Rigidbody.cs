// Stand-in for the Unity engine, written for this project: a body's physical state. Nothing moves
// it; forces only change its velocity while it is not kinematic.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1f;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic)
                return;
            switch (mode)
            {
                case ForceMode.Force:
                    velocity += force * (Time.deltaTime / mass);
                    break;
                case ForceMode.Acceleration:
                    velocity += force * Time.deltaTime;
                    break;
                case ForceMode.Impulse:
                    velocity += force * (1f / mass);
                    break;
                default:
                    velocity += force;
                    break;
            }
        }
    }
}
