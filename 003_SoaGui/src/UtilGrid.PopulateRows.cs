using System.Windows.Forms;
using ArchiMateExchange;
using SoaScapeLib;

namespace SoaGui;

public partial class UtilGrid
{
    #region property grid: one row per field, names in column 0 and values in column 1
    /// <summary>
    /// The column headers carry the entity's title and indicator; one row per field is added
    /// from rowCount on. A link field's name cell is tagged "inf" so that a click opens it.
    /// </summary>
    private static void populateGridPropertyNames(DataGridView grid, string title, string indicator, List<GridEntry> fields, int rowCount)
    {
        while (grid.Columns.Count < 2)
        {
            grid.Columns.Add(new DataGridViewTextBoxColumn());
        }
        grid.Columns[0].HeaderText = title;
        grid.Columns[1].HeaderText = indicator;
        if (fields.Count > 0)
        {
            grid.Rows.Add(fields.Count);
        }
        for (int pos = 0; pos < fields.Count; pos++)
        {
            DataGridViewCell cell = grid.Rows[rowCount + pos].Cells[0];
            cell.Value = fields[pos].FieldTitle;
            cell.ToolTipText = fields[pos].ToolTip ?? "";
            cell.Tag = fields[pos].ValueDef.Code == GridCellCode.Url ? "inf" : null;
            cell.Style = GridReadOnlyStyle;
        }
    }

    /// <summary>
    /// Values go in column 1; writable ones get the editable style, and a writable boolean is
    /// chosen from a true/false drop-down.
    /// </summary>
    private static void populateGridPropertyValues(DataGridView grid, List<GridEntry> fields, int rowCount)
    {
        for (int pos = 0; pos < fields.Count; pos++)
        {
            GridEntry field = fields[pos];
            DataGridViewRow row = grid.Rows[rowCount + pos];
            if (field.Writable && field.Value is bool flag)
            {
                var combo = new DataGridViewComboBoxCell();
                combo.Items.AddRange(c_boolDropDown.ToArray());
                row.Cells[1] = combo;
                combo.Value = flag ? c_boolDropDown[0] : c_boolDropDown[1];
            }
            else
            {
                row.Cells[1].Value = field.Value;
            }
            row.Cells[1].ReadOnly = !field.Writable;
            row.Cells[1].Style = field.Writable ? GridEditableStyle : GridReadOnlyStyle;
        }
    }
    #endregion

    /// <summary>
    /// Writes the entity's values into the row, column by column as entries lays them out;
    /// the values come from the entity's own last GetGridFields* call. The row is tagged with the
    /// entity.
    /// </summary>
    public static DataGridViewRow PopulateGridRow(DataGridView grid, Entity entity, DataGridViewRow row, List<GridEntry> entries)
    {
        fillRow(row, entries, entity.GridValue);
        row.Tag = entity;
        return row;
    }

    /// <summary>
    /// The same for an ArchiMate element, relation or property in row rowIndex.
    /// </summary>
    public static void PopulateGridRowText(DataGridView grid, ArchiConcept item, int rowIndex, List<GridEntry> entries)
    {
        DataGridViewRow row = grid.Rows[rowIndex];
        fillRow(row, entries, item.GridValue);
        row.Tag = item;
    }

    private static void fillRow(DataGridViewRow row, List<GridEntry> entries, Func<string, object> valueOf)
    {
        for (int pos = 0; pos < entries.Count; pos++)
        {
            object value = valueOf(entries[pos].FieldName);
            // A drop-down cell only shows a value that is among its items.
            if (row.Cells[pos] is DataGridViewComboBoxCell combo && value != null && !combo.Items.Contains(value))
            {
                combo.Items.Add(value);
            }
            row.Cells[pos].Value = value;
        }
    }
}
