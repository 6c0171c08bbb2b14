// Stand-in for the Unity engine, written for this project: the shared random number source.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random source = new System.Random();

        // A value from min to max, either end included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)source.NextDouble();
        }

        // A value from min up to but not including max; min when the range is empty.
        public static int Range(int min, int max)
        {
            if (max <= min)
                return min;
            return source.Next(min, max);
        }
    }
}
