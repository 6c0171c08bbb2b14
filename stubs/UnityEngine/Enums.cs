// Stand-in for the Unity engine, written for this project: small engine enums.
namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    public enum ForceMode
    {
        Force,
        Impulse
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public enum KeyCode
    {
        None = 0,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }
}
