/*
 * Shows a popup announcing that a game feature is unlocked. OnOpen takes a Function value, looks
 * up its icon through GameManager, plays a sound and sets a caption. Tapping the background mask
 * closes the popup and asks MainView to play its unlock tween with the same icon.
 */
using UnityEngine;

public class FunctionUnLockView : ViewBase
{
    UISprite picIcon;
    UIButton btnClose;
    UILabel lblText;
    string iconName;
    protected override void InitView()
    {
        base.InitView();
        picIcon = transform.Find("GroupUnLockFunction/picIcon").GetComponent<UISprite>();
        btnClose = transform.Find("GroupBackGround/picMask").GetComponent<UIButton>();
        lblText = transform.Find("GroupUnLockFunction/lblText").GetComponent<UILabel>();
    }
    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnClose.onClick.Add(new EventDelegate(OnBtnCloseClick));
    }
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnClose.onClick.Clear();
    }
    public override void OnOpen(object value)
    {
        base.OnOpen(value);
        Function function = (Function)value;
        FunctionUnLock functionUnLock = GameManager.Instance.GetFunctionUnLock(function);
        // If no unlock entry is found, iconName keeps the value from the previous opening, and the
        // close tween uses that value too.
        if (functionUnLock!=null)
        {
            iconName = functionUnLock.iconName;
        }
        picIcon.spriteName = iconName;
        PlaySoundManager.Instance.PlayAudio("function_Unlock", 1);
        switch (function)
        {
            case Function.Boosts:
                lblText.text = "BOOSTS UNLOCK!";
                break;
            case Function.Spin:
                lblText.text = "SPIN UNLOCK!";
                break;
            case Function.Quests:
                lblText.text = "QUESTS UNLOCK!";
                break;
            case Function.NewScene:
                lblText.text = "NEWSCENE UNLOCK!";
                break;
            // Any other Function value leaves the caption as it was last set.
            default:
                break;
        }
    }
   
    void OnBtnCloseClick()
    {
        // Calls OnClose directly, then hands iconName to MainView for the unlock tween.
        OnClose();
        SingletonSelf<ViewManager>.GetSingleton().GetView<MainView>(ViewName.MainView).ShowFunctionUnLockTween(iconName);
    }
   
}
