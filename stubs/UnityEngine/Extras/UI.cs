// Stand-in for UnityEngine.UI (uGUI; engine host; not rebuilt): RectTransform, RawImage, Text, Button keep their values.
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>anchoredPosition is the local position's x and y (anchors and pivot at the centre).</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        public Vector2 anchoredPosition
        {
            get
            {
                Vector3 p = localPosition;
                return new Vector2(p.x, p.y);
            }
            set
            {
                localPosition = new Vector3(value.x, value.y, localPosition.z);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : EventSystems.UIBehaviour
    {
        public RectTransform rectTransform
        {
            get { return transform as RectTransform ?? GetComponent<RectTransform>(); }
        }

        public virtual void SetNativeSize()
        {
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;

        /// <summary>Sizes the rect to the texture's pixel size.</summary>
        public override void SetNativeSize()
        {
            RectTransform rt = rectTransform;
            if (texture != null && rt != null)
            {
                rt.sizeDelta = new Vector2(texture.width, texture.height);
            }
        }
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    /// <summary>A click (the host's tap) is onClick.Invoke() while the button is enabled.</summary>
    public class Button : EventSystems.UIBehaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
