// Stand-in for the Unity engine, written for this project: a UI text label.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string value = "";

        public virtual string text
        {
            get { return value; }
            set { this.value = value ?? ""; }
        }
    }
}
