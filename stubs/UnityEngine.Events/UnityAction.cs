// Stand-in for the Unity engine, written for this project: the callbacks an event calls.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);
}
