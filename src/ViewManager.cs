/*
 * Opens, stacks and closes NGUI panel views under a root transform set through SetRoot. Each view
 * prefab is loaded once from Prefab/Game/UI/UIView/, kept by name and reused on later opens, and
 * its UIPanel depth is set so that it draws above the others. Views flagged IsMutex are closed as
 * a group whenever one of them opens.
 */
using UnityEngine;

using System.Collections.Generic;
public class ViewManager : SingletonSelf<ViewManager>
{
    private Transform UIRoot;
    private List<ViewBase> listView = new List<ViewBase>();
    private Dictionary<string, ViewBase> dicView = new Dictionary<string, ViewBase>();
    private List<ViewBase> listMutexView = new List<ViewBase>();   //互斥
    int baseDepth = 100;
    public void SetRoot(Transform root)
    {
        UIRoot = root;
    }

    public void SetChild(Transform t)
    {
        if (UIRoot != null)
        {
            t.SetParent(UIRoot);
            t.transform.localPosition = Vector3.zero;
            t.transform.localScale = Vector3.one;
        }
    }



    //打开界面
    public T OpenView<T>(string viewName, object value = null) where T : ViewBase
    {
        ViewBase viewPanel = null;
        // A cached view that was destroyed elsewhere compares equal to null in Unity, so it is
        // loaded again and replaces the entry; destroyed views leave the depth and mutex lists.
        listView.RemoveAll(v => v == null);
        listMutexView.RemoveAll(v => v == null);
        if (dicView.ContainsKey(viewName)&&dicView[viewName]!=null)
        {
            viewPanel = dicView[viewName];
            if (viewPanel.IsMutex)
            {
                // This also closes the requested view, since it is in the mutex list; the OnOpen
                // call below opens it again.
                CloseAllMutexView();
            }
        }
        else
        {
            var prefab = ResourceManager.Load<T>(string.Format("{0}{1}", "Prefab/Game/UI/UIView/", viewName));
            viewPanel = Object.Instantiate(prefab);
            viewPanel.transform.parent = UIRoot;
            viewPanel.transform.localPosition = Vector3.zero;
            viewPanel.transform.localScale = Vector3.one;
            dicView[viewName] = viewPanel;
            listView.Add(viewPanel);
            if (viewPanel.IsMutex)
            {
                listMutexView.Add(viewPanel);
                CloseAllMutexView();
            }
        }
        // MainView always gets depth 100, TipsView 1000 and QuitView 2000. Any other view goes 10
        // above the highest tracked depth apart from TipsView; for example, with MainView at 100
        // and one view at 110, the next view opens at 120.
        if (viewPanel.GetViewName() == "MainView")
        {
            viewPanel.GetComponent<UIPanel>().depth = baseDepth;
        }
        else if (viewPanel.GetViewName() == "TipsView")
        {
            viewPanel.GetComponent<UIPanel>().depth = 1000;
        }
        else if (viewPanel.GetViewName() == "QuitView")
        {
            viewPanel.GetComponent<UIPanel>().depth = 2000;
        }
        else
        {
            viewPanel.GetComponent<UIPanel>().depth = GetViewMaxDepth() + 10;
        }
        if (value != null)
        {
            viewPanel.OnOpen(value);
        }
        else
        {
            viewPanel.OnOpen();
        }
        return viewPanel as T;
    }

    //获取界面的最大Depth
    int GetViewMaxDepth()
    {
        int tempDepth = 0;
        for (int i = 0; i < listView.Count; i++)
        {
            // TipsView is left out, so ordinary views stack from the main panel rather than from
            // 1000; QuitView is counted, so a view opened while it sits at 2000 lands above it.
            if (listView[i].GetComponent<UIPanel>().depth > tempDepth&&listView[i].GetViewName()!="TipsView")
            {
                tempDepth = listView[i].GetComponent<UIPanel>().depth;
            }
        }
        return tempDepth;
    }

    //关闭界面
    public void CloseView(string viewName)
    {
        if (dicView.ContainsKey(viewName))
        {
            // Dropping a closed view back to the base depth stops it from raising the depth of the
            // next view opened.
            dicView[viewName].GetComponent<UIPanel>().depth = baseDepth;
            dicView[viewName].OnClose();
        }
    }

    //获取界面
    public T GetView<T>(string viewName) where T : ViewBase
    {
        if (dicView.ContainsKey(viewName))
        {
            return dicView[viewName] as T;
        }
        return null;
    }

    //关闭所有的互斥界面
    void CloseAllMutexView()
    {
        for (int i = 0; i < listMutexView.Count; i++)
        {
            listMutexView[i].OnClose();
        }
    }

    //关闭所有界面
    public void ShutAll()
    {
        // Only mutex views are destroyed; every other view object is just forgotten, and a later
        // open of its name loads a new copy.
        for (int i = 0; i < listMutexView.Count; i++)
        {
            listMutexView[i].OnClose();
            Object.Destroy(listMutexView[i].gameObject);
        }
        listMutexView.Clear();
        listView.Clear();
        dicView.Clear();
    }
}
