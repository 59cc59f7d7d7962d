/*
 * Settings panel with on and off toggles for sound and music, a personalized-ads consent toggle, a
 * close button and a start button that opens QuestDataView. Each audio setting is a pair of
 * buttons where only one is visible; InitView shows the pair from the saved PlayerPrefs values,
 * defaulting to on. Each click swaps the visible button, saves the new value and applies it to
 * PlaySoundManager. The ads toggle keeps the OK marker's visibility equal to the SDK's consent
 * state.
 */
using DG.Tweening;
using UnityEngine;


public class SettingView : ViewBase
{
    UIButton btnYes;
    UIButton btnNo;
    UIButton btnClose;
    UIButton btnStart;
    UIButton btnADs;
    GameObject OK;
    /// <summary>
    /// Index 0 is the on button, visible while the setting is enabled; index 1 is the off button,
    /// visible while it is disabled.
    /// </summary>
    UIButton[] btnSounds = new UIButton[2];
    UIButton[] btnMusic = new UIButton[2];

    protected override void InitView()
    {
        base.InitView();
        btnClose = transform.Find("btnClose").GetComponent<UIButton>();
        btnStart = transform.Find("GroupButton/btnStart").GetComponent<UIButton>();

        btnSounds[0] = transform.Find("GroupInfo/item1/btn_on").GetComponent<UIButton>();
        btnSounds[1] = transform.Find("GroupInfo/item1/btn_off").GetComponent<UIButton>();
        btnMusic[0] = transform.Find("GroupInfo/item2/btn_on").GetComponent<UIButton>();
        btnMusic[1] = transform.Find("GroupInfo/item2/btn_off").GetComponent<UIButton>();
        btnADs = transform.Find("GroupInfo/item3/btn_on").GetComponent<UIButton>();
        OK = transform.Find("GroupInfo/item3/btn_on/OK").gameObject;
        // With no saved value the default true is used, so a first launch shows both sound and
        // music as on.
        var sound = PlayerPrefsTool.GetDataForBool(PlayerPrefsTool.Option_Sound, true);
        var music = PlayerPrefsTool.GetDataForBool(PlayerPrefsTool.Option_Music, true);
        btnSounds[0].gameObject.SetActive(sound);
        btnSounds[1].gameObject.SetActive(!sound);
        btnMusic[0].gameObject.SetActive(music);
        btnMusic[1].gameObject.SetActive(!music);

        // Clicking the visible on button turns sound off: the pair swaps, the false value is
        // saved, then the sound manager is told.
        btnSounds[0].onClick.Add(new EventDelegate(() =>
        {
            btnSounds[0].gameObject.SetActive(false);
            btnSounds[1].gameObject.SetActive(true);
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Option_Sound, false);
            PlaySoundManager.Instance.SetSound(false);
        }));

        btnSounds[1].onClick.Add(new EventDelegate(() =>
        {
            btnSounds[0].gameObject.SetActive(true);
            btnSounds[1].gameObject.SetActive(false);
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Option_Sound, true);
            PlaySoundManager.Instance.SetSound(true);
        }));

        // Same swap, save and apply sequence as the sound buttons, applied to music.
        btnMusic[0].onClick.Add(new EventDelegate(() =>
        {
            btnMusic[0].gameObject.SetActive(false);
            btnMusic[1].gameObject.SetActive(true);
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Option_Music, false);
            PlaySoundManager.Instance.SetMusic(false);
        }));

        btnMusic[1].onClick.Add(new EventDelegate(() =>
        {
            btnMusic[0].gameObject.SetActive(true);
            btnMusic[1].gameObject.SetActive(false);
            PlayerPrefsTool.SaveData(PlayerPrefsTool.Option_Music, true);
            PlaySoundManager.Instance.SetMusic(true);
        }));

        // The starting marker state comes from the SDK, not from PlayerPrefs.
        OK.SetActive(ObdetecSDK.IsPersonalizedAdAgree());
        btnADs.onClick.Add(new EventDelegate(() =>
        {
            // The marker is flipped first and its new state passed on, so a hidden marker becomes
            // shown and the SDK receives true.
            OK.SetActive(!OK.activeSelf);
            ObdetecSDK.SetPersonalizedAdAgree(OK.activeSelf);
        }));
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        // Close is wired to OnBtnNoClick, which closes this view; start is wired to OnBtnYesClick,
        // which opens QuestDataView.
        btnClose.onClick.Add(new EventDelegate(OnBtnNoClick));
        btnStart.onClick.Add(new EventDelegate(OnBtnYesClick));
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
    }

    private void OnBtnYesClick()
    {
        SingletonSelf<ViewManager>.GetSingleton().OpenView<QuestDataView>("QuestDataView");
    }

    private void OnBtnNoClick()
    {
        OnClose();
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override string GetViewName()
    {
        return "SettingView";
    }
}
