// Stand-in for the Unity engine, written for this project: an image asset.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
