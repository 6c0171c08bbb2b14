// Stand-in for the Unity engine, written for this project: text shown in the 3D scene.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
    }
}
