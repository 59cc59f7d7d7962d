// Stand-in for NGUI's NGUITools helpers (UI library; not rebuilt), with the game's own AddChildNew.
using UnityEngine;

public static class NGUITools
{
    /// <summary>The game's helper: an empty child of parent, on its layer, with an identity local transform.</summary>
    public static GameObject AddChildNew(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>A child "Sprite" of go showing spriteName from atlas, drawn above go's other widgets.</summary>
    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
    {
        int depth = 0;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
        {
            depth = Mathf.Max(depth, w.depth + 1);
        }
        GameObject child = AddChildNew(go);
        child.name = "Sprite";
        UISprite sprite = child.AddComponent<UISprite>();
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        sprite.depth = depth;
        return sprite;
    }
}
