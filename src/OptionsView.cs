/*
 * Settings panel with three switches: sound, music and push. Each property setter does all the
 * work for its switch: it stores the value, saves it through PlayerPrefsTool, swaps the on and off
 * icons, sets the label colour and text, and passes the value to the sound or push manager.
 * InitOption runs during InitView and loads the saved values, defaulting to true, through those
 * same setters. That way the widgets and managers match storage before the first click. Button
 * clicks only invert the current property.
 */
using UnityEngine;

/// <summary>
/// 开关面板
/// </summary>
public class OptionsView : ViewBase
{
    private UILabel lblVersion;
    private UIButton btnClose;
    private UIButton btnSound;
    private UIButton btnMusic;
    private UIButton btnPush;
    private UISprite picSoundOffIcon;
    private UISprite picSoundOnIcon;
    private UISprite picMusicOffIcon;
    private UISprite picMusicOnIcon;
    private UISprite picPushOffIcon;
    private UISprite picPushOnIcon;
    private UILabel lblSoundText;
    private UILabel lblMusicText;
    private UILabel lblPushText;
    /// <summary>
    /// Initial true values are replaced by InitOption during InitView, so they matter only before
    /// then.
    /// </summary>
    private bool isSound =true;
    private bool isMusic =true;
    private bool isPush =true;

    protected override void InitView()
    {
        base.InitView();
        btnClose = transform.Find("btnClose").GetComponent<UIButton>();
        btnSound = transform.Find("GroupInfo/GroupSound/toogle").GetComponent<UIButton>();
        btnMusic = transform.Find("GroupInfo/GroupMusic/toogle").GetComponent<UIButton>();
        btnPush = transform.Find("GroupInfo/GroupPush/toogle").GetComponent<UIButton>();
        lblVersion = transform.Find("GroupInfo/lblVersion").GetComponent<UILabel>();
        picSoundOffIcon = transform.Find("GroupInfo/GroupSound/toogle/picIconOff").GetComponent<UISprite>();
        picSoundOnIcon = transform.Find("GroupInfo/GroupSound/toogle/picIconOn").GetComponent<UISprite>();
        picMusicOffIcon = transform.Find("GroupInfo/GroupMusic/toogle/picIconOff").GetComponent<UISprite>();
        picMusicOnIcon = transform.Find("GroupInfo/GroupMusic/toogle/picIconOn").GetComponent<UISprite>();
        picPushOffIcon = transform.Find("GroupInfo/GroupPush/toogle/picIconOff").GetComponent<UISprite>();
        picPushOnIcon = transform.Find("GroupInfo/GroupPush/toogle/picIconOn").GetComponent<UISprite>();
        lblSoundText = transform.Find("GroupInfo/GroupSound/toogle/lblText").GetComponent<UILabel>();
        lblMusicText = transform.Find("GroupInfo/GroupMusic/toogle/lblText").GetComponent<UILabel>();
        lblPushText = transform.Find("GroupInfo/GroupPush/toogle/lblText").GetComponent<UILabel>();
        // Must run after every widget lookup above, because the setters it calls write to those
        // icons and labels.
        InitOption();
        // Version text comes from Application.version, the player build's version string.
        lblVersion.text = string.Format("VERSION:{0}", Application.version);
    }
    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnSound.onClick.Add(new EventDelegate(OnBtnSoundClick));
        btnMusic.onClick.Add(new EventDelegate(OnBtnMusicClick));
        btnPush.onClick.Add(new EventDelegate(OnBtnPushClick));
        // Close is wired straight to this view's OnClose rather than going through the view
        // manager.
        btnClose.onClick.Add(new EventDelegate(OnClose));
    }
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        btnSound.onClick.Clear();
        btnMusic.onClick.Clear();
        btnPush.onClick.Clear();
        btnClose.onClick.Clear();
    }
    public override void OnOpen()
    {
        base.OnOpen();
    }
    public bool IsSound
    {
        get
        {
            return isSound;
        }
        set
        {
            // Order in the setter: cache, persist, update icons, label colour and text, then apply
            // to PlaySoundManager. Setting the same value again still saves and re-applies
            // everything.
            isSound = value;
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Option_Sound, value);
            picSoundOffIcon.gameObject.SetActive(!value);
            picSoundOnIcon.gameObject.SetActive(value);
            // Label colour and text are picked from the new value through two fixed hex colours
            // and two fixed strings.
            lblSoundText.color = value ? ViewTools.HexToColor("CD9A34FF") : ViewTools.HexToColor("FFFFFFFF");
            lblSoundText.text = value ? "OFF" : "ON";
            PlaySoundManager.Instance.SetSound(value);
        }
    }
    public bool IsMusic
    {
        get
        {
            return isMusic;
        }
        set
        {
            isMusic = value;
            // Same sequence as IsSound, but the value is saved under the music key and applied
            // with SetMusic.
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Option_Music, value);
            picMusicOffIcon.gameObject.SetActive(!value);
            picMusicOnIcon.gameObject.SetActive(value);
            lblMusicText.color = value ? ViewTools.HexToColor("CD9A34FF") : ViewTools.HexToColor("FFFFFFFF");
            lblMusicText.text = value ? "OFF" : "ON";
            PlaySoundManager.Instance.SetMusic(value);
        }
    }
    public bool IsPush
    {
        get
        {
            return isPush;
        }
        set
        {
            isPush = value;
            // Same sequence again, but the value is saved under the push key and applied to
            // PushManager instead of the sound manager.
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Option_Push, value);
            picPushOffIcon.gameObject.SetActive(!value);
            picPushOnIcon.gameObject.SetActive(value);
            lblPushText.color = value ? ViewTools.HexToColor("CD9A34FF") : ViewTools.HexToColor("FFFFFFFF");
            lblPushText.text = value ? "OFF" : "ON";
            PushManager.Instance.SetPush(value);
        }
    }
    private void InitOption()
    {
        // Each saved value is read with a default of true, so a first run turns all three switches
        // on.
        IsSound = PlayerPrefsTool.GetDataForBool(PlayerPrefsTool.Option_Sound, true);
        IsMusic = PlayerPrefsTool.GetDataForBool(PlayerPrefsTool.Option_Music, true);
        IsPush = PlayerPrefsTool.GetDataForBool(PlayerPrefsTool.Option_Push, true);
    }
    private void OnBtnSoundClick()
    {
        // Reads through the getter and writes through the setter, so a click saves the flipped
        // value and updates the widgets at once.
        IsSound = !IsSound;
    }
    private void OnBtnMusicClick()
    {
        IsMusic = !IsMusic;
    }
    private void OnBtnPushClick()
    {
        IsPush = !IsPush;
    }
    public override void OnClose()
    {
        base.OnClose();
    }
    public override string GetViewName()
    {
        return "";
    }
    private void OnDestroy()
    {
        // Clears the button handlers when the object is destroyed, because OnCancelEvent removes
        // every delegate on the four buttons.
        OnCancelEvent();
    }
}
