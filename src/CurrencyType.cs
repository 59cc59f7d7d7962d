/*
 * A quest reward's currency; a reward code in the table is this value plus one (1 gold, 2 diamonds).
 */
public enum CurrencyType
{
    Gold = 0,
    Diamonds = 1
}
