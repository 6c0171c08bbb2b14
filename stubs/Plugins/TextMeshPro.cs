// Stand-in for the TextMesh Pro plug-in, written for this project: src imports the namespace but uses nothing from it.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
    }
}
