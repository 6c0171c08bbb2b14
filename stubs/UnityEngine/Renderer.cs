// Stand-in for the Unity engine, written for this project: draws an object with a material.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material assigned;

        // Copies made by Instantiate start without their own material and make it on first use.
        [System.NonSerialized]
        bool ownsMaterial;

        // The renderer's own material: the first read copies the assigned one, so changes stay on this renderer.
        public Material material
        {
            get
            {
                if (!ownsMaterial)
                {
                    assigned = assigned != null ? new Material(assigned) : new Material();
                    ownsMaterial = true;
                }
                return assigned;
            }
            set
            {
                assigned = value;
                ownsMaterial = true;
            }
        }
    }
}
