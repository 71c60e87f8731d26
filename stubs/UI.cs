// Stand-in for the engine's UI graphics and for the TextMeshPro text package: texts and images
// that keep what they would show.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public CanvasRenderer canvasRenderer = new CanvasRenderer();

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            canvasRenderer.Fade(alpha, duration, ignoreTimeScale);
        }
    }

    public class Image : Graphic
    {
    }
}

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        Center
    }

    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text;
        public float fontSize;
        public TextAlignmentOptions alignment;
        public Color color;
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }
}
