/*
 * Each time the object is enabled, reloads the attached UISprite's atlas from Resources, chosen by
 * atlas type and the current scene.
 */
using UnityEngine;

public class OnChangeAtlas : MonoBehaviour
{
    public enum AtlasType
    {
        RunDragon,//跑道龙
        DragonGray,//龙 灰色
        Dragon,//龙
        UI,//公共
    }
    public AtlasType atType;

    private void OnEnable()
    {
        ChangeScene();
    }

    private void OnDisable()
    {
        
    }

    private void ChangeScene(object d=null)
    {
        UISprite sprite = transform.GetComponent<UISprite>();
        if (sprite != null)
        {
            // Scene 1 uses the bare name and other scenes append their ID. For example, Dragon in
            // scene 3 loads Atlas/Dragon3.
            var atlasName = atType.ToString() + (PlayerPrefsTool.SceneID == 1 ? string.Empty : PlayerPrefsTool.SceneID.ToString());
            sprite.atlas = Resources.Load<UIAtlas>("Atlas/" + atlasName);
        }
    }
}
