/// <summary>
/// 物品 脚本基类
/// </summary>
public class ItemDataBase : IItemData
{

}
