/*
 * The scenes the Unity player would load: build scene 0 (boot: LoadingView, or the sponsored splash
 * with --splash) and build scene 1 (the game). Each builder creates the scene's root objects with
 * the game's own MonoBehaviours and sets the values the scene would hold in the Inspector. Objects
 * are made inactive, given their values, then activated, so Awake sees them (Unity order).
 */
using System.Collections.Generic;
using System.Reflection;
using GameCenter.Splash;
using LocalModels;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The two service objects are created active, so their Awake runs on AddComponent before
    /// LoadingView's, which only runs at the final SetActive.
    /// </summary>
    public static void BuildBoot()
    {
        var loading = Inactive("LoadingView");
        var view = loading.AddComponent<LoadingView>();
        loading.AddComponent<UIPanel>();
        view.slider = Child(loading, "Slider").AddComponent<UISlider>();
        view.gdpr = Child(loading, "gdpr");
        var gdpr = view.gdpr.AddComponent<GDPRUI>();
        var btnStart = Child(view.gdpr, "btnStart").AddComponent<UIButton>();
        // Tapping LoadingView/gdpr/btnStart reaches GDPRUI only through this delegate.
        btnStart.onClick.Add(new EventDelegate(gdpr.OnClickStart));
        BuildServices();
        loading.SetActive(true);
    }

    public static void BuildSplash()
    {
        var canvas = Inactive("Canvas");
        var splash = canvas.AddComponent<SplashManager>();
        var image = Child(canvas, "SplashImage");
        splash.SplashImage = image.AddComponent<RawImage>();
        // The Button is what lets Program.Tap invoke something on the image, because Tap prefers a
        // Button's onClick.
        image.AddComponent<Button>();
        var bottom = Child(canvas, "ButtomImage");
        // Only this child gets an explicit RectTransform; the others keep a plain Transform.
        bottom.AddComponent<RectTransform>();
        splash.ButtomImage = bottom.AddComponent<RawImage>();
        var skip = Child(canvas, "btnSkip");
        skip.AddComponent<Button>();
        splash.CountdownText = Child(skip, "CountdownText").AddComponent<Text>();
        splash.sponsoredText = Child(canvas, "sponsoredText").AddComponent<Text>();
        BuildServices();
        canvas.SetActive(true);
    }

    static void BuildServices()
    {
        new GameObject("PlaySoundManager").AddComponent<PlaySoundManager>();
        new GameObject("PushManager").AddComponent<PushManager>();
    }

    public static void BuildGame()
    {
        // The root is active from the start, so the Awake methods of UIRoot and UICamera run as
        // each is added, before the guide and GameManager exist.
        var root = new GameObject("UIRoot");
        root.AddComponent<UIRoot>();
        var camera = Child(root, "Camera").AddComponent<UICamera>();
        var loading = Child(root, "objLoading");

        // The guide is parented under the active root but stays inactive in this builder, so its
        // Awake waits until something activates it.
        var guideObj = Inactive("NewUserGuideView");
        guideObj.transform.SetParent(root.transform, false);
        var guide = guideObj.AddComponent<NewUserGuideView>();
        // These fields are set by reflection, so they may be private. A field name that does not
        // exist makes GetField return null, and SetValue then throws.
        Set(guide, "finger", Child(guideObj, "finger").transform);
        Set(guide, "twnPos", Child(guideObj, "twnPos").AddComponent<TweenPosition>());
        Set(guide, "collider", Child(guideObj, "collider").transform);
        // Eleven guide steps, ids 1 to 11, each with unit scales.
        for (int id = 1; id <= 11; id++)
        {
            guide.listGuide.Add(new UserGuide { id = id, name = "Guide " + id, fingerBGScale = Vector3.one, colliderScale = Vector3.one });
        }

        var gmObj = Inactive("GameManager");
        var gm = gmObj.AddComponent<GameManager>();
        Set(gm, "UIRoot", root.transform);
        gm.guideView = guide;
        gm.uicamera = camera;
        gm.objLoading = loading;
        gm.picBg = Resources.Load<Texture>("Texture/picBg");
        gm.atlas_ui_arr = Atlases(gmObj, "UI");
        gm.atlas_dragon_arr = Atlases(gmObj, "Dragon");
        gm.atlas_dragon_gray_arr = Atlases(gmObj, "DragonGray");
        gm.atlas_dragon_run_arr = Atlases(gmObj, "RunDragon");
        var curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        gm.TweenArray = new[] { curve, curve };
        // The runway loop: a rectangle whose lower edge passes the runway's end (GroupRunway/End at the view's origin).
        var points = new[] { new Vector3(-300, 0, 0), new Vector3(300, 0, 0), new Vector3(300, 200, 0), new Vector3(-300, 200, 0), new Vector3(-300, 0, 0) };
        // Five points, with the first and last equal, close the loop: (-300,0) to (300,0) to
        // (300,200) to (-300,200) and back.
        gm.runwayPoint = new Transform[points.Length];
        for (int i = 0; i < points.Length; i++)
        {
            gm.runwayPoint[i] = Child(gmObj, "RunwayPoint" + i).transform;
            gm.runwayPoint[i].position = points[i];
        }
        // Reading the shop row count here loads the Shop table while the scene is being built; one
        // zero position is added per row.
        int shopRows = LocalModelManager.GetSingleton().GetShop_ItemModelInstance().GetAllElements().Count;
        for (int i = 0; i < shopRows; i++)
        {
            gm.listDrogonPos.Add(Vector3.zero);
        }
        // Unlock levels: Quests at 3, Spin at 5, Boosts at 6, NewScene at 8.
        gm.FunctionsList.Add(new FunctionUnLock { function = Function.Quests, unLockLevel = 3, iconName = "UI_Icon_Quests" });
        gm.FunctionsList.Add(new FunctionUnLock { function = Function.Spin, unLockLevel = 5, iconName = "UI_Icon_Spin" });
        gm.FunctionsList.Add(new FunctionUnLock { function = Function.Boosts, unLockLevel = 6, iconName = "UI_Icon_Boosts" });
        gm.FunctionsList.Add(new FunctionUnLock { function = Function.NewScene, unLockLevel = 8, iconName = "UI_Icon_NewScene" });

        // The pool is activated before GameManager, so its components wake first.
        var pool = Inactive("PoolManager");
        pool.AddComponent<PoolEffect>();
        pool.AddComponent<PoolManager>();
        pool.SetActive(true);
        gmObj.SetActive(true);
    }

    /// <summary>
    /// Returns two atlases, such as children AtlasUI and AtlasUI2 for "UI", in that order.
    /// </summary>
    static UIAtlas[] Atlases(GameObject parent, string name)
    {
        return new[] { Child(parent, "Atlas" + name).AddComponent<UIAtlas>(), Child(parent, "Atlas" + name + "2").AddComponent<UIAtlas>() };
    }

    /// <summary>
    /// Creates a root object switched off at once, so components added before SetActive(true) do
    /// not wake early.
    /// </summary>
    static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Local values are kept (worldPositionStays is false), and the child inherits its parent's
    /// inactive state until the parent is activated.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// Searches both public and non-public instance fields of the runtime type.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
