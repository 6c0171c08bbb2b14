// Stand-in for the UnityEngine.UI.Extensions plug-in (TextPic), written for this project: text whose links can be clicked.
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
    public class TextPic : Text
    {
        // Called with the name of the clicked link.
        [System.Serializable]
        public class HrefClickEvent : UnityEvent<string>
        {
        }

        public HrefClickEvent onHrefClick = new HrefClickEvent();
    }
}
