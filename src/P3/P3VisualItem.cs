namespace P3Tools.P3;

/// <summary>
/// The grid cell of one item: it shows the item's Label. MainFormRenderUtils colours and places
/// it; Refresh brings the text up to date, whether or not the cell is placed in a grid yet.
/// </summary>
public class P3VisualItem : SourceGrid2.Cells.Real.Cell
{
    private P3BasicItem m_P3Item = null;

    public P3VisualItem() :
        base("")
    { }

    public P3BasicItem P3Item
    {
        get { return m_P3Item; }
        set { m_P3Item = value; }
    }

    public void Refresh()
    {
        Value = m_P3Item.Label;
    }
}
