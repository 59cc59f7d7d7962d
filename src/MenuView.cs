/*
 * Runs a menu panel that pairs a horizontally scrolling page list with a bottom button bar whose
 * highlight background slides along as the pages move. InitView caches child widgets and works out
 * the scale between page width and button width, OnRegisterEvent and OnCancelEvent add and remove
 * the scroll, centering and click handlers as a pair, and OnOpen listens for function unlocks,
 * refreshes which buttons show and then opens the requested page one frame later. Update keeps the
 * highlight in step while the list is being dragged, and while the slide flag is set it also steps
 * the list toward a stored target at a fixed speed. OnClose closes the pages, checks quests and
 * stops listening for unlocks.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 选单面板
/// </summary>
public class MenuView : ViewBase
{
    private Transform turntableRoot;
    private Transform boostsShopRoot;
    //button区
    private TweenPosition twnButtonBg;
    private UIButton btnQuests;
    private UIButton btnSpin;
    private UIButton btnBoosts;
    private UIButton btnMember;
    private UILabel lblQuests;
    private UILabel lblSpin;
    private UILabel lblBoosts;
    private UILabel lblMember;
    private UIScrollView scrollView;
    private UICenterOnChild centerOnChild;
    private GameObject groupButton;
    private UIDragScrollView[] menuDragScrollViews;
    /// <summary>
    /// Width of one page cell, read from the grid under the scroll view during InitView.
    /// </summary>
    private float gridCellWidth;
    /// <summary>
    /// Width of one bottom button; fixed at 205 in InitView rather than read from a widget.
    /// </summary>
    private float bottomBtnCellWidth;
    /// <summary>
    /// Pages-to-buttons scale used to turn scroll movement into highlight movement: a grid cell 820
    /// wide gives 820 / 205 = 4, so 40 units of scrolling move the highlight 10 units.
    /// </summary>
    private float cellValue;
    //nowOpenView区
    private MenuViewBase nowOpenView;
    /// <summary>
    /// Number of unlocked functions among Spin, Boosts and Quests, recounted from zero on every
    /// CheckFunctionUnLock call, so it ranges from 0 to 3.
    /// </summary>
    private int functionCount;
    //isScrollViewSlider区
    public float scrollViewSliderSpeed;
    /// <summary>
    /// Target values for the stepped slide in Update, one for the scroll view's local x and one for
    /// its panel clip offset x; the slide ends when the clip offset reaches its target, and both
    /// are then snapped exactly.
    /// </summary>
    private float targetScrollViewPosX;
    private float targetScrollViewClipOffsetX;

    /// <summary>
    /// Set from drag start until the scroll view stops moving, so the highlight also follows
    /// momentum after release.
    /// </summary>
    private bool isDrag;
    /// <summary>
    /// Scroll view x from the previous frame; Update compares against it to get each frame's
    /// movement.
    /// </summary>
    private float scrollViewLastPosX;
    private bool isScrollViewSlider;

    protected override void InitView()
    {
        base.InitView();
        turntableRoot = transform.Find("TurntableRoot");
        boostsShopRoot = transform.Find("BoostsShopRoot");
        groupButton = transform.Find("GroupButton").gameObject;
        twnButtonBg = transform.Find("GroupButton/picButtonBg").GetComponent<TweenPosition>();
        btnQuests = transform.Find("GroupButton/btnQuests").GetComponent<UIButton>();
        lblQuests = transform.Find("GroupButton/btnQuests/lblName").GetComponent<UILabel>();
        btnSpin = transform.Find("GroupButton/btnSpin").GetComponent<UIButton>();
        lblSpin = transform.Find("GroupButton/btnSpin/lblName").GetComponent<UILabel>();
        btnBoosts = transform.Find("GroupButton/btnBoosts").GetComponent<UIButton>();
        lblBoosts = transform.Find("GroupButton/btnBoosts/lblName").GetComponent<UILabel>();
        btnMember = transform.Find("GroupButton/btnMember").GetComponent<UIButton>();
        lblMember = transform.Find("GroupButton/btnMember/lblName").GetComponent<UILabel>();
        scrollView = transform.Find("Scroll View").GetComponent<UIScrollView>();
        centerOnChild = transform.Find("Scroll View/Grid").GetComponent<UICenterOnChild>();
        menuDragScrollViews = transform.GetComponentsInChildren<UIDragScrollView>();

        // UIGrid lookup must succeed here, otherwise the cellWidth access throws and the remaining
        // InitView steps are skipped.
        gridCellWidth = scrollView.GetComponentInChildren<UIGrid>().cellWidth;
        bottomBtnCellWidth = 205;
        cellValue = gridCellWidth / bottomBtnCellWidth;
    }
    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        scrollView.onDragStarted += OnDragStart;
        scrollView.onStoppedMoving += OnDragFinish;
        // Handlers are added with += here and removed with -= in OnCancelEvent; calling register
        // twice without a cancel in between would make each handler fire twice.
        centerOnChild.onCenter += OnCenter;
        btnQuests.onClick.Add(new EventDelegate(OnBtnQuestsClick));
        btnSpin.onClick.Add(new EventDelegate(OnBtnSpinClick));
        btnMember.onClick.Add(new EventDelegate(OnBtnMemberClick));
        btnBoosts.onClick.Add(new EventDelegate(OnBtnBoostsClick));
    }
    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        scrollView.onDragStarted -= OnDragStart;
        scrollView.onStoppedMoving -= OnDragFinish;
        centerOnChild.onCenter -= OnCenter;
        // Clear drops every delegate on these buttons, including any added outside this class.
        btnQuests.onClick.Clear();
        btnSpin.onClick.Clear();
        btnMember.onClick.Clear();
        btnBoosts.onClick.Clear();
    }
    public override void OnOpen(object value)
    {
        // The payload is not passed to the base; it is only carried through to OpenView.
        base.OnOpen();
        // Listener is removed again in OnClose, so each open must be matched by a close or the
        // handler is added again.
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnFunctionUnLock, OnFunctionUnLock);
        // Places the scroll view's panel one depth above this view's own panel so the pages draw
        // over the panel's widgets.
        scrollView.panel.depth = GetComponent<UIPanel>().depth + 1;
        CheckFunctionUnLock();
        // OpenView is deferred to the next frame through the coroutine, after this OnOpen call and
        // the current frame have finished.
        StartCoroutine(YieldOpenView(value));
    }
    IEnumerator YieldOpenView(object value)
    {
        yield return null;
        OpenView(value);
    }
    /// <summary>
    /// Recounts unlocked functions and sets the button bar from the result. Each unlocked button is
    /// switched on, and this method never switches a button off. With two or more unlocked, the
    /// three function buttons all show, and the button group and every page's drag component are
    /// enabled. Example: only Spin unlocked gives a count of 1, so the Spin button is active but
    /// its group is hidden and dragging stays off.
    /// </summary>
    private void CheckFunctionUnLock()
    {
        functionCount = 0;
        if (GameManager.Instance.FunctionsTable[Function.Spin].isUnLock)
        {
            functionCount++;
            btnSpin.gameObject.SetActive(GameManager.Instance.FunctionsTable[Function.Spin].isUnLock);
        }
        if (GameManager.Instance.FunctionsTable[Function.Boosts].isUnLock)
        {
            functionCount++;
            btnBoosts.gameObject.SetActive(GameManager.Instance.FunctionsTable[Function.Boosts].isUnLock);
        }
        if (GameManager.Instance.FunctionsTable[Function.Quests].isUnLock)
        {
            functionCount++;
            btnQuests.gameObject.SetActive(GameManager.Instance.FunctionsTable[Function.Quests].isUnLock);
        }      
        if (functionCount >= 2)
        {
            btnQuests.gameObject.SetActive(true);
            btnBoosts.gameObject.SetActive(true);
            btnSpin.gameObject.SetActive(true);
        }
        groupButton.SetActive(functionCount >= 2);
        for (int i = 0; i < menuDragScrollViews.Length; i++)
        {
            // Dragging follows the same threshold as the button bar, so one unlocked function
            // leaves the pages fixed.
            menuDragScrollViews[i].enabled = functionCount >= 2;
        }
    }
    private void OnFunctionUnLock(object value)
    {
        // The event payload must be a boxed Function; any other type throws InvalidCastException
        // before the recheck runs.
        Function function = (Function)value;
        CheckFunctionUnLock();
    }
    private void OpenView(object value)
    {
    }
    private void OnBtnQuestsClick()
    {
    }
    private void OnBtnBoostsClick()
    {
    }
    private void OnBtnSpinClick()
    {
    }
    private void OnBtnMemberClick()
    {
    }
    private void OnBtnCloseClick()
    {
        // Closes this view directly through OnClose rather than asking the view manager.
        OnClose();
    }
    private void OnBtnAddDiamondClick()
    {
    }
    void Update()
    {
        // Highlight follows the drag in the opposite direction. Example: with cellValue 4, a
        // scroll from x = 0 to x = 40 gives nowValue 10, so the background moves from its current
        // x to x - 10.
        if (isDrag)
        {
            float nowScrollViewPosX = scrollView.transform.localPosition.x;
            float nowValue = (nowScrollViewPosX - scrollViewLastPosX) / cellValue;
            twnButtonBg.transform.localPosition = new Vector3(twnButtonBg.transform.localPosition.x - nowValue, twnButtonBg.transform.localPosition.y);
            scrollViewLastPosX = nowScrollViewPosX;
        }
        if (isScrollViewSlider)
        {
            // Turns off NGUI's SpringPanel spring before stepping, so a running spring does not
            // also move the panel while the manual slide is in progress.
            if (scrollView.GetComponent<SpringPanel>() != null)
            {
                scrollView.GetComponent<SpringPanel>().enabled = false;
            }
            float deltaValue = scrollViewSliderSpeed * Time.deltaTime;
            // Steps the clip offset by deltaValue toward the target. When a step reaches or passes
            // the target, both clip offset and position are snapped to their targets and the slide
            // flag is cleared. Page dragging and centering are then enabled again.
            if (targetScrollViewClipOffsetX > scrollView.panel.clipOffset.x)
            {
                scrollView.panel.clipOffset = new Vector2(scrollView.panel.clipOffset.x + deltaValue, scrollView.panel.clipOffset.y);
                if (scrollView.panel.clipOffset.x >= targetScrollViewClipOffsetX)
                {
                    scrollView.panel.clipOffset = new Vector2(targetScrollViewClipOffsetX, scrollView.panel.clipOffset.y);
                    scrollView.transform.localPosition = new Vector2(targetScrollViewPosX, scrollView.transform.localPosition.y);
                    isScrollViewSlider = false;
                    for (int i = 0; i < menuDragScrollViews.Length; i++)
                    {
                        menuDragScrollViews[i].enabled = true;
                    }
                    centerOnChild.enabled = true;
                }
            }
            else if (targetScrollViewClipOffsetX < scrollView.panel.clipOffset.x)
            {
                scrollView.panel.clipOffset = new Vector2(scrollView.panel.clipOffset.x - deltaValue, scrollView.panel.clipOffset.y);
                if (scrollView.panel.clipOffset.x <= targetScrollViewClipOffsetX)
                {
                    scrollView.panel.clipOffset = new Vector2(targetScrollViewClipOffsetX, scrollView.panel.clipOffset.y);
                    scrollView.transform.localPosition = new Vector2(targetScrollViewPosX, scrollView.transform.localPosition.y);
                    isScrollViewSlider = false;
                    for (int i = 0; i < menuDragScrollViews.Length; i++)
                    {
                        menuDragScrollViews[i].enabled = true;
                    }
                    centerOnChild.enabled = true;
                }
            }
            else
            {
                for (int i = 0; i < menuDragScrollViews.Length; i++)
                {
                    menuDragScrollViews[i].enabled = true;
                }
                centerOnChild.enabled = true;
            }
            // Position moves by the same deltaValue as the clip offset, but it has no overshoot
            // check of its own; the snap happens only when the clip offset reaches its target.
            if (targetScrollViewPosX > scrollView.transform.localPosition.x)
            {
                scrollView.transform.localPosition = new Vector2(scrollView.transform.localPosition.x + deltaValue, scrollView.transform.localPosition.y);
            }
            else if (targetScrollViewPosX < scrollView.transform.localPosition.x)
            {
                scrollView.transform.localPosition = new Vector2(scrollView.transform.localPosition.x - deltaValue, scrollView.transform.localPosition.y);
            }
            // Refreshes the drag baseline so a later drag measures from the slid-to position
            // instead of jumping.
            scrollViewLastPosX = scrollView.transform.localPosition.x;
        }
    }
    public override void OnClose()
    {
        base.OnClose();
        // Page closing and the quest check run after the base close and before the unlock listener
        // is removed.
        CloseAllView();
        ViewTools.CheckQuestsIsComplete();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnFunctionUnLock, OnFunctionUnLock);
    }
    public override string GetViewName()
    {
        return "";
    }
    void CloseAllView()
    {
    }
    void OnDragStart()
    {
        isDrag = true;
    }
    /// <summary>
    /// Hooked to onStoppedMoving rather than drag end, so isDrag stays true while the list coasts.
    /// </summary>
    void OnDragFinish()
    {
        isDrag = false;
    }
    void OnCenter(GameObject objCenter)
    {
        // Nothing happens on centering unless a page is currently open.
        if (nowOpenView == null) return;
        MenuViewBase centerMenuBase = objCenter.GetComponentInChildren<MenuViewBase>();
    }
}
