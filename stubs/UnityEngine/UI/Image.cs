// Stand-in for the engine's UnityEngine.UI.MaskableGraphic and Image: an Image shows overrideSprite when
// one is set, else sprite. Nothing is drawn.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        Sprite m_OverrideSprite;

        public Sprite sprite { get; set; }

        public Sprite overrideSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; }
            set { m_OverrideSprite = value; }
        }
    }
}
