// Stand-in for the Unity engine, written for this project: the renderer of a mesh.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
