/*
 * Shows earnings per second and total earnings in a MonoBehaviour panel and wires its two buttons
 * in Awake. OnOpen activates the object, subscribes to the two earning events and fills the labels
 * from PlayerInfo. Later updates come from events. OnClose deactivates and unsubscribes. OnDestroy
 * clears the button handlers and repeats the unsubscription in case the object is destroyed while
 * still open.
 */
using UnityEngine;

public class StatsView : MonoBehaviour
{
    private UIButton btnRunWay;
    private UIButton btnAddRunWay;
    private UILabel lblEarningsSec;
    private UILabel lblTotalEarnings;
    public StatsView()
    {
    }
    private void Awake()
    {
        // InitView must run first, because OnRegisterEvent uses the buttons it looks up.
        InitView();
        OnRegisterEvent();
    }
    protected void InitView()
    {
        btnRunWay = transform.Find("GroupEquipments/btnRunWay").GetComponent<UIButton>();
        btnAddRunWay = transform.Find("GroupEquipments/btnAddRunWay").GetComponent<UIButton>();
        lblEarningsSec = transform.Find("GroupEarning/PerSec/lblGoldValue").GetComponent<UILabel>();
        lblTotalEarnings = transform.Find("GroupEarning/Total/lblGoldValue").GetComponent<UILabel>();
    }

    public void OnRegisterEvent()
    {
        btnRunWay.onClick.Add(new EventDelegate(OnBtnRunWayClick));
        btnAddRunWay.onClick.Add(new EventDelegate(OnBtnAddRunWayClick));
    }

    public void OnCancelEvent()
    {

        btnRunWay.onClick.Clear();
        btnAddRunWay.onClick.Clear();
    }

    public void OnOpen()
    {
        gameObject.SetActive(true);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnScendGoldChange, OnScendGoldChange);
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnTotalEarningsChange, OnTotalEarningsChange);
        lblEarningsSec.text = ViewTools.GoldToString(SingletonSelf<PlayerInfo>.GetSingleton().ScendGold);
        lblTotalEarnings.text = ViewTools.GoldToString(SingletonSelf<PlayerInfo>.GetSingleton().TotalEarnings);
    }

    private void OnBtnRunWayClick()
    {

    }

    private void OnBtnAddRunWayClick()
    {

    }

    private void OnScendGoldChange(object value)
    {
        // This event carries an already formatted string, while the total event carries a double
        // that is formatted here; a wrong payload type throws.
        lblEarningsSec.text = (string)value;
    }

    private void OnTotalEarningsChange(object value)
    {
        lblTotalEarnings.text = ViewTools.GoldToString((double)value);
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnScendGoldChange, OnScendGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnTotalEarningsChange, OnTotalEarningsChange);
    }

    private void OnDestroy()
    {
        OnCancelEvent();
        // Repeats the removals from OnClose so the listeners cannot outlive this object when it is
        // destroyed without being closed.
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnScendGoldChange, OnScendGoldChange);
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnTotalEarningsChange, OnTotalEarningsChange);
    }
}
