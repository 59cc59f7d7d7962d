using UnityEngine;

/// <summary>
/// 菜单基类
/// </summary>
public abstract class MenuViewBase : MonoBehaviour
{
    protected MenuViewBase() { }
}
