// Stand-in for the Unity engine's social platforms API, written for this project: src imports the namespace but uses nothing from it.
namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
    }
}
