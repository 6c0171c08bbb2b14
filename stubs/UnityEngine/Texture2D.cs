// Stand-in for the Unity engine, written for this project: a 2D image with a size.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        public int width { get; }
        public int height { get; }

        public Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
