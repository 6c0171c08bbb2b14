// Stand-in for the Unity engine, written for this project: a UI button; a click is onClick.Invoke().
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        [System.Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public SpriteState spriteState;
        public bool interactable = true;

        // The Image on the same object.
        public Image image
        {
            get { return GetComponent<Image>(); }
        }
    }
}
