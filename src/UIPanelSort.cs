/*
 * Sets the render queue of every active renderer's materials under this object to its panel's
 * starting queue plus a depth offset, so effects draw in step with NGUI panels. Start, OnEnable or
 * SetDepth schedule the work through Invoke after DelayExecute seconds, and a new request cancels
 * one still pending.
 */
using UnityEngine;

/// <summary>
/// UI 排序帮助工具，需要设置的面板Start/Enable
/// </summary>
public class UIPanelSort : MonoBehaviour
{
    public enum Model
    {
        /// <summary>
        /// 在Awake重设定
        /// </summary>
        Awake,
        /// <summary>
        /// 在Start重设定
        /// </summary>
        Start,
        /// <summary>
        /// 在Enable重设定
        /// </summary>
        Enable,
    }
    /// <summary>
    /// With Awake, neither Start nor OnEnable calls Set, so the order is applied only through
    /// SetDepth.
    /// </summary>
    public Model model = Model.Awake;

    public int m_depth;

    public UIPanel m_panel;

    public int m_startingRenderQueue;

    private int m_loadRenderQueu;
    public float DelayExecute = 0;

    protected void Awake()
    {
        if (model == Model.Awake)
        { }
    }
    /// <summary>
    /// 设置目标对象
    /// </summary>
    /// <param name="panel"></param>
    /// <param name="depth"></param>
    public void SetDepth(UIPanel panel, int depth)
    {
        m_panel = panel;
        m_depth = depth;
        Set();
    }
    private void Start()
    {
        if (model == Model.Start)
        {
            Set();
        }
    }
    private void OnEnable()
    {
        if (model == Model.Enable)
        {
            Set();
        }
    }

    private void Set()
    {
        CancelInvoke("Delay");
        // Invoke finds the method by name, so renaming Delay breaks the scheduling.
        Invoke("Delay", DelayExecute);
    }

    public void Delay()
    {
        //目标偏移为自身的基数加该对象的深度值
        if (m_panel)
        {
            // Example: a panel starting at 3000 with m_depth 2 gives 3002; with no panel, the
            // fixed base 3000 is used instead.
            m_startingRenderQueue = m_panel.startingRenderQueue + m_depth;
        }
        else
        {
            m_startingRenderQueue = 3000 + m_depth;
        }
        var materials = ParticleSystemTool.GetMaterialsByTargetEffect(gameObject);
        for (int i = 0; i < materials.Count; i++)
        {
            materials[i].renderQueue = m_startingRenderQueue;
        }
        m_loadRenderQueu = m_startingRenderQueue;
    }
}
