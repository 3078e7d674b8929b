using System.Windows.Forms;

namespace SoaScapeLib;

/// <summary>Definition of a grid cell's value: its kind.</summary>
public class GridValueDef
{
    public GridCellCode Code { get; }

    public GridValueDef(GridCellCode code)
    {
        Code = code;
    }
}

/// <summary>
/// A grid column (title, name, kind, sizing) with the value of the entity that produced it.
/// </summary>
public class GridEntry
{
    public GridValueDef ValueDef { get; }
    public string FieldName { get; }
    public string FieldTitle { get; }
    public object Value { get; }
    public bool Writable { get; }
    public string ToolTip { get; }
    public DataGridViewAutoSizeColumnMode AutoSize { get; }
    public double FillWeight { get; }

    public GridEntry(string fieldName, string fieldTitle, GridCellCode code, object value, bool writable = false,
        DataGridViewAutoSizeColumnMode autoSize = DataGridViewAutoSizeColumnMode.AllCells, double fillWeight = 100,
        string toolTip = null)
    {
        FieldName = fieldName;
        FieldTitle = fieldTitle;
        ValueDef = new GridValueDef(code);
        Value = value;
        Writable = writable;
        AutoSize = autoSize;
        FillWeight = fillWeight;
        ToolTip = toolTip;
    }
}

/// <summary>Column names and kinds of a whole grid.</summary>
public class GridDefinition
{
    public List<string> ColNames { get; }
    public IList<GridCellCode> ColTypes { get; }

    public GridDefinition(List<string> colNames, IList<GridCellCode> colTypes)
    {
        ColNames = colNames;
        ColTypes = colTypes;
    }
}
