/// <summary>
/// Per-index callbacks that provide a cell, react to its touch, and recycle it.
/// </summary>
public interface ITableViewEvent
{
    void tableCellTouched(int index);
    TableViewCell tableCellAtIndex(int index);
    void tableCellRecycle(int index);
}
