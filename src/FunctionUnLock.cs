using UnityEngine;
/// <summary>
/// 解锁功能
/// </summary>
[System.Serializable]
public class FunctionUnLock
{

	/// <summary>
	/// 功能
	/// </summary>
	public Function function;

	/// <summary>
	/// 解锁等级
	/// </summary>
	public int unLockLevel;


	/// <summary>
	/// 是否解锁
	/// </summary>
	/// <returns><c>true</c> if this instance is un lock; otherwise, <c>false</c>.</returns>
	public bool isUnLock;

	/// <summary>
	/// ui界面 的名字
	/// </summary>
	public string iconName;
}
