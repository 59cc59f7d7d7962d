// Stand-in for NGUI's widgets and panels (UI library; not rebuilt): UIRect, UIWidget, UILabel, UISprite, UITexture, UIAtlas, UIPanel, UIRoot, UICamera.
using UnityEngine;

/// <summary>Anything with an alpha: a widget or a panel.</summary>
public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

/// <summary>A drawn rectangle: keeps its colour, size, depth and pivot.</summary>
public class UIWidget : UIRect
{
    public enum Pivot
    {
        Center,
    }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;
    [SerializeField] protected Pivot mPivot = Pivot.Center;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set
        {
            Color c = mColor;
            c.a = value;
            mColor = c;
        }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value; }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }
}

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }
}

public class UISprite : UIWidget
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName = "";
    [SerializeField] float mFillAmount = 1f;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

public class UITexture : UIWidget
{
    [SerializeField] Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }
}

/// <summary>A sprite atlas asset (its sprites are not modelled).</summary>
public class UIAtlas : MonoBehaviour
{
}

/// <summary>A draw group: depth orders panels, clipOffset scrolls their content.</summary>
public class UIPanel : UIRect
{
    [SerializeField] int mDepth = 0;
    [SerializeField] float mAlpha = 1f;
    [SerializeField] Vector2 mClipOffset = Vector2.zero;
    public int startingRenderQueue = 3000;

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }
}

/// <summary>The root of the NGUI hierarchy.</summary>
public class UIRoot : MonoBehaviour
{
}

/// <summary>The input camera: while no UICamera is enabled, the host refuses taps.</summary>
public class UICamera : MonoBehaviour
{
    /// <summary>The object under the finger (the host sets it before it ends a drag).</summary>
    public static GameObject hoveredObject;
}
