// Stand-in for the Unity engine, written for this project: a 2D image for the UI.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
