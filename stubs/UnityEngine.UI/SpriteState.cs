// Stand-in for the Unity engine, written for this project: the sprites a button swaps in for its states.
namespace UnityEngine.UI
{
    public struct SpriteState
    {
        public Sprite highlightedSprite;
        public Sprite pressedSprite;
    }
}
