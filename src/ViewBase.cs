/*
 * Base for NGUI views. Awake runs InitView and then OnRegisterEvent, OnDestroy runs OnCancelEvent,
 * and OnOpen and OnClose show and hide the object. When isChangeBg is set, InitView puts
 * GameManager's background texture on GroupBackGround/picBg, and each enable tints it by scene.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Ui 脚本基类
/// </summary>
public class ViewBase : MonoBehaviour
{
    protected virtual void Awake()
    {
        InitView();
        OnRegisterEvent();
    }

    private UITexture picBg;

    void OnEnable()
    {
        if (picBg == null) { return; }
        // Scene ids are 1-based here, so scene 1 uses MainBGColors[0].
        picBg.color = GameConfigSelf.MainBGColors[PlayerPrefsTool.SceneID - 1];
    }

    void Start()
    {
        
    }

    public virtual void OnOpen()
    {
        this.gameObject.SetActive(true);
    }

    public virtual void OnOpen(object value)
    {
        this.gameObject.SetActive(true);
    }

    //是否跟其他界面互斥
    private bool isMutex;

    public bool IsMutex
    {
        get { return isMutex; }
        set { isMutex = value; }
    }

    public virtual void OnRegisterEvent()
    {

    }

    public virtual void OnCancelEvent()
    {
       
    }

    public virtual void OnClose()
    {
        this.gameObject.SetActive(false);
        // Closing also resets the panel depth to 100, which needs a UIPanel on the same object.
        this.GetComponent<UIPanel>().depth = 100;
    }

    public bool isChangeBg = false;
    protected virtual void InitView()
    {
        // isChangeBg must already be set when Awake runs, because InitView is called only there.
        if (!isChangeBg) { return; }
        if (transform.Find("GroupBackGround/picBg") != null)
        {
            picBg = transform.Find("GroupBackGround/picBg").GetComponent<UITexture>();
            if (picBg != null)
            {
                picBg.mainTexture = GameManager.Instance.picBg;
            }
        }
    }


    public virtual string GetViewName()
    {
        return string.Empty;
    }

    void OnDestroy()
    {
        OnCancelEvent();
    }
}
