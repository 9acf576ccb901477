/// <summary>
/// Tags a spinner entry as an item (0) or currency (1).
/// </summary>
public enum SpinnerItemType
{
    Item = 0,
    Currency = 1
}
