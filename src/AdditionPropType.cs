/*
 * A bought bonus; the numbers are those of the AdditionProp_Item table's AdditionType column and part of saved keys.
 */
public enum AdditionPropType
{
    Discount = 1,
    Earning = 2
}
