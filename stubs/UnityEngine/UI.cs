// A plain stand-in for the Unity engine, not Unity: its UI and TextMeshPro labels.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace TMPro
{
    // Shares the label of UnityEngine.UI.Text so the play loop prints both alike.
    public class TextMeshProUGUI : UnityEngine.UI.Text { }
}
