/*
 * Static helpers that fill WinForms DataGridView controls from entity grid fields, endpoint
 * whitelist policies and architecture elements. A load follows a fixed bracket: PrepareGridForLoad
 * hides the grid, suspends layout, builds columns from the first entity's fields and stores each
 * column's intended auto-size mode in grid.Tag. The rows are then filled, and GridLoadCompleted
 * restores those modes from the Tag and shows the grid again. The Redisplay methods run this whole
 * sequence themselves and log exceptions instead of throwing. grid.Tag is also set to an entity or
 * a policy by other methods, so its meaning depends on the last method that filled the grid. A
 * single static toggle supplies alternating row colors.
 */
using System.Drawing;
using System.Runtime.Versioning;
using System.Windows.Forms;
using ApiUseInfo;
using ArchiMateExchange;
using SoaScapeLib;

namespace SoaGui;

[SupportedOSPlatform("windows")]
public partial class UtilGrid
{
    //
    //  API AND BEHAVIORAL GENERALIZATIONS
    //
    public static readonly DataGridViewCellStyle GridReadOnlyStyle = new DataGridViewCellStyle { BackColor = Color.GhostWhite };
    public static readonly DataGridViewCellStyle GridEditableStyle = new DataGridViewCellStyle { BackColor = Color.SeaShell, Font = new("Segoe UI", 9, FontStyle.Italic) };

    public static void PopulatePropertyGrid(DataGridView grid, Entity entity, bool allowEdit)
    {
        try
        {
            // The same rowCount of zero is passed to both passes, so values are written against
            // the rows that the name pass created.
            var fields = entity.GetPropertyGridFields(allowEdit);
            int rowCount = 0;   // First fill property names...
            // The Tag holds the entity here, not a sizer list, so GridLoadCompleted and
            // GridRefreshCompleted skip their restore step on this grid.
            grid.Tag = entity;
            grid.Rows.Clear();

            populateGridPropertyNames(grid, entity.OwnGridTitle, entity.OwnGridIndicator, fields, rowCount);
            populateGridPropertyValues(grid, fields, rowCount);
        }
        catch (Exception exc)
        {
            // Any failure in either pass is logged and swallowed, which can leave the grid partly
            // filled.
            OutputLog.PROCESS_EXCEPTION_NOTIFY("Internal error in Property Grid", exc);
        }
    }

    //
    //	INTERNAL GENERALIZATIONS
    //
    #region grid preparation common internal methods
    private readonly static List<string> c_boolDropDown = ["true", " false"];

    /// <summary>
    /// Hides the grid and turns off auto-sizing so that adding columns and rows does not trigger a
    /// relayout on every change. Each call must be followed by completedLastStep or the grid stays
    /// hidden with layout suspended. doExtra is false only on the refresh path.
    /// </summary>
    private static void prepareStep1(DataGridView grid, bool doExtra = true)
    {
        grid.Visible = false;
        grid.SuspendLayout();
        grid.EnableHeadersVisualStyles = false;
        grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
        grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        grid.RowHeadersVisible = false;
        if (doExtra)
        {
            grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
        }
    }

    /// <summary>
    /// Undoes prepareStep1 and switches rows and columns to AllCells sizing. ResumeLayout balances
    /// the SuspendLayout from prepareStep1. With doExtra false, row header width resizing is left
    /// as it was.
    /// </summary>
    private static void completedLastStep (DataGridView grid, bool doExtra = true)
    {
        if (doExtra)
        {
            grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
        }
        grid.RowHeadersVisible = true;
        grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        grid.Visible = true;
        grid.ResumeLayout();
    }

    /// <summary>
    /// Starts a refresh of an existing grid without rebuilding its columns. GridRefreshCompleted
    /// must follow to show the grid and resume layout.
    /// </summary>
    public static void PrepareGridForRefresh(DataGridView grid)
    {
        prepareStep1(grid, false);
        // look for saved sizing parameters
        if (grid.Tag is not List<DataGridViewAutoSizeColumnMode> gridColumnSizers)
        {
            gridColumnSizers = [];
            foreach (DataGridViewColumn item in grid.Columns)
            {
                gridColumnSizers.Add(item.AutoSizeMode);
            }
        }
    }

    /// <summary>
    /// Rebuilds the grid from nothing. Each column type and header comes from the matching entry of
    /// the first entity, so every later entity must yield entries in the same order. pctXsize is a
    /// percentage of grid width used for fixed widths. Columns at or after altClrIdx are tinted,
    /// and the default of 999 tints none in practice.
    /// </summary>
    public static void PrepareGridForLoad(DataGridView grid, int rowCount, List<GridEntry> entriesFirstEntity, int pctXsize, int altClrIdx = 999)
    {
        grid.Rows.Clear();
        grid.Columns.Clear();
        prepareStep1(grid);

        // First set up columns based on grid field types of first grid data item...
        List<DataGridViewAutoSizeColumnMode> gridColumnSizers = [];
        int count = entriesFirstEntity.Count;
        for (int pos = 0; pos < count; pos++)
        {
            // For combo box
            switch (entriesFirstEntity[pos].ValueDef.Code)
            {
                case GridCellCode.ComboBox:
                    grid.Columns.Add(new DataGridViewComboBoxColumn { });
                    break;
                case GridCellCode.Url:
                    grid.Columns.Add(new DataGridViewLinkColumn());
                    break;
                case GridCellCode.CheckBox1:
                case GridCellCode.CheckBox2:
                    // The false argument makes the checkbox column two-state rather than
                    // three-state.
                    grid.Columns.Add(new DataGridViewCheckBoxColumn(false));
                    break;
                default:
                    grid.Columns.Add(new DataGridViewTextBoxColumn());
                    break;
            }
            grid.Columns[pos].HeaderText = entriesFirstEntity[pos].FieldTitle;
            grid.Columns[pos].Name = entriesFirstEntity[pos].FieldName;
            if (entriesFirstEntity[pos].ToolTip != null)
            {
                grid.Columns[pos].ToolTipText = entriesFirstEntity[pos].ToolTip;
            }
            // light yellow color when requested
            if (pos >= altClrIdx)
            {
                grid.Columns[pos].DefaultCellStyle.BackColor = Color.LightGoldenrodYellow;
            }

            // The cell value type is looked up from the entry's cell code, so every code used here
            // must have a key in Entity.GridCellType, or the lookup throws.
            grid.Columns[pos].ValueType = Entity.GridCellType[entriesFirstEntity[pos].ValueDef.Code];
            grid.Columns[pos].ReadOnly = !entriesFirstEntity[pos].Writable;
            switch (entriesFirstEntity[pos].ValueDef.Code)
            {
                case GridCellCode.UInt64:
                    grid.Columns[pos].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // During loading, each column's AutoSizeMode is kept at None and its intended
                    // mode is saved to the list, so filling many rows does not resize columns
                    // repeatedly.
                    gridColumnSizers.Add(DataGridViewAutoSizeColumnMode.DisplayedCells); 
                    grid.Columns[pos].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    break;
                case GridCellCode.CheckBox1:
                    gridColumnSizers.Add(DataGridViewAutoSizeColumnMode.DisplayedCells); 
                    grid.Columns[pos].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    grid.Columns[pos].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    break;
                case GridCellCode.Boolean:
                    gridColumnSizers.Add(DataGridViewAutoSizeColumnMode.DisplayedCells); 
                    grid.Columns[pos].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    grid.Columns[pos].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    break;
                case GridCellCode.Url:
                    gridColumnSizers.Add(DataGridViewAutoSizeColumnMode.DisplayedCells); 
                    grid.Columns[pos].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    grid.Columns[pos].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    // Integer arithmetic, multiplied before the divide. A grid 800 px wide with
                    // pctXsize 20 gives 800*20/100 = 160 px.
                    grid.Columns[pos].Width = grid.Width * pctXsize/100;    // ensure some width when no text data available.
                    break;
                case GridCellCode.CheckBox2:
                    gridColumnSizers.Add(DataGridViewAutoSizeColumnMode.DisplayedCells); 
                    grid.Columns[pos].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    grid.Columns[pos].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    break;
                case GridCellCode.Text:
                {
                    var sizing = entriesFirstEntity[pos].AutoSize;
                    gridColumnSizers.Add(sizing); grid.Columns[pos].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    grid.Columns[pos].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    grid.Columns[pos].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    // This is a tough one...
                    if (sizing == DataGridViewAutoSizeColumnMode.Fill)
                    {
                        grid.Columns[pos].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        // Src: https://learn.microsoft.com/en-us/dotnet/api/system.windows.forms.datagridviewcolumn.fillweight?view=windowsdesktop-7.0
                        // This will cause excess width to be given to this column,
                        //  so that it won't continue to be wrapped unnecessarily.
                        grid.Columns[pos].FillWeight = (float)entriesFirstEntity[pos].FillWeight;
                        // This is 1.5 times the column's percentage share. For an 800 px grid with
                        // pctXsize 20 it gives 800*20*3/200 = 240 px.
                        grid.Columns[pos].MinimumWidth = grid.Width * pctXsize * 3 / 200; // Note here, 3 effectively toggles between 50% and 100% of available width
                    }
                    else
                    {
                        grid.Columns[pos].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        if (sizing == DataGridViewAutoSizeColumnMode.AllCells)    // Default is to use these settings as provided
                        {
                            // Same 1.5-times share as the Fill case, but set as the starting
                            // width, which the saved AllCells mode may replace once loading
                            // completes.
                            grid.Columns[pos].Width = grid.Width * pctXsize * 3 / 200;
                        }
                    }
                    break;
                }
                default:
                {
                    var sizing = entriesFirstEntity[pos].AutoSize;
                    gridColumnSizers.Add(sizing); grid.Columns[pos].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    if (sizing == DataGridViewAutoSizeColumnMode.AllCells)
                    {
                        // Default column share. For example, an 800 px grid with pctXsize 30 gives
                        // 240 px.
                        grid.Columns[pos].Width = grid.Width * pctXsize/100;
                    }
                    else if (sizing == DataGridViewAutoSizeColumnMode.Fill)
                    {
                        // For Fill, only a floor is set, because Fill spreads the remaining width
                        // once the saved mode is restored.
                        grid.Columns[pos].MinimumWidth = grid.Width * pctXsize / 100;    // A value that we can probably count on, and yet be able to accept
                    }
                    grid.Columns[pos].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    grid.Columns[pos].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    if (entriesFirstEntity[pos].ValueDef.Code == GridCellCode.String)
                    {
                        grid.Columns[pos].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    }
                    break;
                }
            }
        }
        // rowCount rows are created empty here and filled later by index. PopulateGridRow(grid,
        // entity, rowIndex, entries) relies on the row at rowIndex already existing.
        if (rowCount > 0)   // Special case where at least user wants some blank rows...
        {
            grid.Rows.Add(rowCount);
        }
        grid.Tag = gridColumnSizers;        // preserve for possible refresh, and for final tuning at the end of this load - made more complex by new way that autosizeing is done above.
    }

    /// <summary>
    /// Restores each column's saved AutoSizeMode and then shows the grid with layout resumed. The
    /// restore step is skipped when the Tag does not hold a sizer list. The list must have at least
    /// as many entries as the grid has columns, or the indexing throws.
    /// </summary>
    public static void GridLoadCompleted(DataGridView grid)
    {
        if (grid.Tag is List<DataGridViewAutoSizeColumnMode> gridColumnSizers)
        {
            int count = grid.Columns.Count;
            // Restore saved sizers
            for (int pos = 0; pos < count; pos++)
            {
                grid.Columns[pos].AutoSizeMode = gridColumnSizers[pos];
            }

        }
        completedLastStep(grid);
    }

    /// <summary>
    /// Same restore as GridLoadCompleted, but it ends with doExtra false, which pairs with the
    /// prepareStep1 call in PrepareGridForRefresh.
    /// </summary>
    public static void GridRefreshCompleted(DataGridView grid)
    {
        if (grid.Tag is List<DataGridViewAutoSizeColumnMode> gridColumnSizers)
        {
            int count = grid.Columns.Count;
            // Restore saved sizers
            for (int pos = 0; pos < count; pos++)
            {
                grid.Columns[pos].AutoSizeMode = gridColumnSizers[pos];
            }

        }
        completedLastStep(grid, false);
    }

    public static DataGridViewRow PopulateGridRow(DataGridView grid, Entity entity, int rowIndex, List<GridEntry> entries)
    {
        // The row must already exist, normally created by PrepareGridForLoad. An index past
        // Rows.Count throws.
        DataGridViewRow row = grid.Rows[rowIndex];
        return PopulateGridRow(grid, entity, row, entries);
    }
    #endregion

    #region special style redisplay of grid

    /// <summary>
    /// Lays out entities in a matrix form chosen by styleIdx: 0 uses GetGridFieldsSpecial, any
    /// other value uses GetGridFieldsSpecial2. The column layout comes from the first entity only.
    /// An empty list throws at entities[0], the exception is logged, and the finally block still
    /// completes the grid.
    /// </summary>
    public static void RedisplayGridSpecial(DataGridView grid, List<Entity> entities, bool newLineAllowed, int styleIdx = 1)
    {
        try
        {
            Cursor.Current = Cursors.WaitCursor;
            List<GridEntry> entries;
            int matrixWidth;
            if (styleIdx == 0)
            {
                entries = entities[0].GetGridFieldsSpecial(false, out matrixWidth, newLineAllowed);
            }
            else
            {
                entries = entities[0].GetGridFieldsSpecial2(false, out matrixWidth, newLineAllowed);
            }

            // Each of the matrixWidth columns gets an equal share of 120 percent. For example,
            // matrixWidth 4 gives pctXsize 30. A matrixWidth of 0 throws here, and the exception
            // is logged.
            int pctXsize = 120 / matrixWidth;
            // matrixWidth doubles as altClrIdx, so every column from index matrixWidth onward is
            // tinted yellow.
            PrepareGridForLoad(grid, entities.Count, entries, pctXsize, matrixWidth);

            // First populate first row properly...
            PopulateGridRow(grid, entities[0], 0, entries);

            //
            // Now populate the remains...
            //
            for (int pos = 1; pos < entities.Count; pos++)
            {
                if (styleIdx == 0)
                {
                	// The returned list is discarded. Every row is written with the first entity's
                	// entries list, so only this call's effect on the entity carries over.
                	int dummyWidth; entities[pos].GetGridFieldsSpecial(false, out dummyWidth, newLineAllowed);
                }
                else
                {
                	int dummyWidth; entities[pos].GetGridFieldsSpecial2(false, out dummyWidth, newLineAllowed);
                }
                PopulateGridRow(grid, entities[pos], pos, entries);
            }
        }
        catch (Exception exc)
        {
            OutputLog.PROCESS_EXCEPTION("Grid", exc, false);
            // The finally block still runs after this return, so the grid is always shown again
            // and the cursor reset.
            return;
        }
        finally
        {
            GridLoadCompleted(grid);
            Cursor.Current = Cursors.Default;
        }
    }

    /// <summary>
    /// Same flow as RedisplayGridSpecial, using the verbose field set. Columns at or after
    /// matrixWidth are tinted.
    /// </summary>
    public static void RedisplayGridVerbose(DataGridView grid, List<Entity> entities, bool newLineAllowed)
    {
        try
        {
            Cursor.Current = Cursors.WaitCursor;
            List<GridEntry> entries;
            int matrixWidth;
            entries = entities[0].GetGridFieldsVerbose(false, out matrixWidth, newLineAllowed);

            // Integer division. For example, matrixWidth 6 gives 120/6 = 20.
            int pctXsize = 120 / matrixWidth;
            PrepareGridForLoad(grid, entities.Count, entries, pctXsize, matrixWidth);

            // First populate first row properly...
            PopulateGridRow(grid, entities[0], 0, entries);

            //
            // Now populate the remains...
            //
            for (int pos = 1; pos < entities.Count; pos++)
            {
                int dummyWidth; entities[pos].GetGridFieldsVerbose(false, out dummyWidth, newLineAllowed);
                PopulateGridRow(grid, entities[pos], pos, entries);
            }
        }
        catch (Exception exc)
        {
            OutputLog.PROCESS_EXCEPTION("Grid", exc, false);
            return;
        }
        finally
        {
            GridLoadCompleted(grid);
            Cursor.Current = Cursors.Default;
        }
    }
    #endregion

    /// <summary>
    /// Builds one row per entity with the plain field set, using the first entity to define the
    /// columns. An empty list returns early without preparing the grid, so the grid is left
    /// untouched and the finally block skips the completion call.
    /// </summary>
    public static void RedisplayGrid(DataGridView grid, List<Entity> entities, bool allowEdit, bool newLineAllowed)
    {
        try
        {
            if (entities.Count == 0)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            // In this case, we determine the number of grid fields to display using the first entity in the list
            List<GridEntry> entries = entities[0].GetGridFields(allowEdit, newLineAllowed);
            // For example, 6 fields give pctXsize 20. No altClrIdx is passed, so no column is
            // tinted.
            int pctXsize = 120 / entries.Count;
            PrepareGridForLoad(grid, entities.Count, entries, pctXsize);

            //
            // First populate first row properly...
            //
            PopulateGridRow(grid, entities[0], 0, entries);
            //
            // Now populate the remains...
            //
            for (int pos = 1; pos < entities.Count; pos++)
            {
                // The returned list is discarded. Rows reuse the first entity's entries list, so
                // all entities must produce fields in the same order.
                entities[pos].GetGridFields(allowEdit, newLineAllowed);
                PopulateGridRow(grid, entities[pos], pos, entries);
            }
        }
        catch (Exception exc)
        {
            OutputLog.PROCESS_EXCEPTION("Grid", exc, false);
            return;
        }
        finally
        {
            // The completion runs only when preparation could have run. It mirrors the early
            // return above.
            if (entities.Count > 0)
            {
                GridLoadCompleted(grid);
            }
            Cursor.Current = Cursors.Default;
        }
    }

    /// <summary>
    /// Fills a single existing row with fresh fields from the entity, without changing columns or
    /// sizing.
    /// </summary>
    public static void PopulateGridRowWithEntity(DataGridView grid, DataGridViewRow row, Entity entity, bool allowEdit = true, bool newLineAllowed = true)
    {
        List<GridEntry> entries = entity.GetGridFields(allowEdit, newLineAllowed);
        _ = PopulateGridRow(grid, entity, row, entries);
    }
    public static void PopulateGridRowWithEntity(DataGridViewRow row, Entity entity, bool allowEdit = true, bool newLineAllowed = true)
    {
        // The grid is taken from the row itself. It is null when the row does not belong to a
        // grid, and that null is passed on.
        DataGridView? grid = row.DataGridView;
        List<GridEntry> entries = entity.GetGridFields(allowEdit, newLineAllowed);
        _ = PopulateGridRow(grid, entity, row, entries);
    }

    //
    //  IP WhitelistS
    //
    public static bool PopulateWhitelistDataGrid(DataGridView grid, EndpointPolicy policy, string toHighlight = null!)
    {
        EndpointAccessInfo accessInfo = policy.AccessInfo;
        // The Tag holds the policy here, so the sizer restore in GridLoadCompleted does not apply
        // to this grid.
        grid.Tag = policy;
        string? highlight = toHighlight;

        try
        {
            grid.Rows.Clear();
            grid.Visible = false;
            grid.SuspendLayout();
            grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

            grid.Columns[1].HeaderText = "Identifier";
            grid.Columns[2].HeaderText = "Whitelist comment";
            grid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            grid.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            // Populate the new grid.
            int index = 0;
            int selIdx = -1;

            int nrows = whitelistsEntriesCount(accessInfo);

            // An open endpoint gets a pink OPEN status row, and the entries start at row 1. For
            // example, 3 entries give RowCount 4.
            if (accessInfo.IsOpen)
            {
                grid.RowCount = nrows+1;
                grid.Rows[index].Cells[0].Value = "OPEN";
                grid.Rows[index].Cells[1].Value = "";
                grid.Rows[index].Cells[2].Value = "";
                grid.Rows[index].Cells[0].Style = c_styleS;
                grid.Rows[index].Cells[1].Style = c_styleS;
                grid.Rows[index].Cells[2].Style = c_styleS;
                index = 1;
            }
            else
            {
                // With algorithm index 0 and either no entries or some plug-in rules ignored, a
                // status row is added: BLOCKED when nothing is listed, otherwise a separator that
                // carries the plug-in exclusion mask.
                if (accessInfo.AccessAlgorithmIdx == 0 && (nrows==0 || accessInfo.AnyPluginIgnored))  // UNION algorithm
                {
                    grid.RowCount = nrows+1;
                    grid.Rows[index].Cells[0].Value = nrows==0 ? "BLOCKED" : " ---- ";
                    if (accessInfo.AnyPluginIgnored)
                    {
                        grid.Rows[index].Cells[1].Value = "Some Rules";
                        grid.Rows[index].Cells[2].Value = "Invalidated due to plug-in exclusions: [" + accessInfo.PluginIgnoredMask.ToString() + "]";
                    }
                    else
                    {
                        grid.Rows[index].Cells[1].Value = "";
                        grid.Rows[index].Cells[2].Value = "";
                    }
                    grid.Rows[index].Cells[0].Style = c_styleS;
                    grid.Rows[index].Cells[1].Style = c_styleS;
                    grid.Rows[index].Cells[2].Style = c_styleS;
                    index = 1;
                }
                else
                {
                    // With no status row, the entries start at row 0. When there are no entries,
                    // one blank row is still kept.
                    grid.RowCount = nrows == 0 ? 1 : nrows;     // if EndpointAccess specifies 0 entries (e.g. INTERSECTION), and must show one blank line...
                    // NOTE: Leaves index = 0 in the worst case
                }
            }

            if (nrows > 0)
            {
                // The lists are written in a fixed order: certificate keys, second certificate
                // keys, custom keys, IP list, second IP list, then IP ranges. Each call returns
                // the next free row for the following call.
                index = appendRows(grid, index, accessInfo.CertKeyList, highlight, c_styleH, "", ref selIdx);
                // Clearing highlight after a match ensures that only the first matching key, in
                // this list order, is highlighted.
                if (selIdx >= 0) { highlight = null; }
                // This is the only list checked for null before it is written.
                // whitelistsEntriesCount tolerates null on every list.
                if (accessInfo.CertKeyList2 != null)
                {
                    index = appendRows(grid, index, accessInfo.CertKeyList2, highlight, c_styleH, " 2", ref selIdx);
                    if (selIdx >= 0) { highlight = null; }
                }
                index = appendRows(grid, index, accessInfo.CustomKeyList, highlight, c_styleH, "", ref selIdx);
                if (selIdx >= 0) { highlight = null; }
                index = appendRows(grid, index, accessInfo.IpList, highlight, c_styleH, "", ref selIdx);
                if (selIdx >= 0) { highlight = null; }
                index = appendRows(grid, index, accessInfo.IpList2, highlight, c_styleH, " 2", ref selIdx);
                if (selIdx >= 0) { highlight = null; }
                index = appendRows(grid, index, accessInfo.IpRangeList, highlight, c_styleH, "", ref selIdx);
                if (selIdx >= 0) { highlight = null; }
            }


            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            grid.RowHeadersVisible = true;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            grid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // The comment column fills whatever width is left after the type and identifier
            // columns size to their content.
            grid.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Only the type column can be sorted by the user.
            grid.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
            grid.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            grid.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            if (selIdx >= 0)
            {
                // Selects the identifier cell of the highlighted row, which brings that row into
                // focus.
                grid.CurrentCell = grid.Rows[selIdx].Cells[1];
            }
            else 
            {
                grid.ClearSelection();
            }
            return true;
        }
        catch (Exception exc)
        {
            OutputLog.PROCESS_EXCEPTION("--Internal Error in EndpointPolicy.PopulateWhitelistDataGrid", exc, false);
            return false;
        }
        finally
        {
            // Runs on both the success and the error path, so the grid is never left hidden with
            // layout suspended.
            grid.ResumeLayout();
            grid.Visible = true;
        }

    }

    /// <summary>
    /// Adds up the sizes of all six lists and treats a null list as empty. The row count set above
    /// depends on this total matching the rows that appendRows writes.
    /// </summary>
    static int whitelistsEntriesCount(EndpointAccessInfo accessInfo)
    {
        int count = 0;
        if (accessInfo.IpList != null) {  count += accessInfo.IpList.Count; }
        if (accessInfo.IpList2 != null) {  count += accessInfo.IpList2.Count; }
        if (accessInfo.IpRangeList != null) {  count += accessInfo.IpRangeList.Count; }
        if (accessInfo.CustomKeyList != null) {  count += accessInfo.CustomKeyList.Count; }
        if (accessInfo.CertKeyList != null) { count += accessInfo.CertKeyList.Count; }
        if (accessInfo.CertKeyList2 != null) { count += accessInfo.CertKeyList2.Count; }
        return count;
    }

    /// <summary>
    /// Writes one row per item, starting at index, and returns the next free row. keyType is
    /// appended to the type name, e.g. " 2" for the second lists. selIdx becomes the first row whose
    /// key equals highlightText, unless it already holds a row.
    /// </summary>
    static int appendRows
    (
        DataGridView grid, int index, List<AccessRestriction> list,
        string? highlightText, DataGridViewCellStyle style1, string keyType,
        ref int selIdx
    )
    {
        int idx = index;
        foreach (var item in list)
        {
            // The type text is looked up by item.Type in AccessRestriction.RestrictionNames, and
            // keyType is appended to it.
            grid.Rows[idx].Cells[0].Value =  AccessRestriction.RestrictionNames[item.Type] + keyType;
            grid.Rows[idx].Cells[1].Value = item.Key;
            if (highlightText != null && selIdx < 0 && highlightText.Equals(item.Key))
            {
                // Only the comment cell gets the highlight style. The other cells of the row keep
                // their default style.
                grid.Rows[idx].Cells[2].Style = style1;
                selIdx = idx;
            }
            grid.Rows[idx].Cells[2].Value = item.Comment;
            idx++;
        }
        return idx;
    }

    #region EA Model Structure view
    //
    //  # Model structure view (tree grid for EA model)
    //
    public static void RedisplayArchiGrid(DataGridView grid, List<ArchiElement> entities, bool allowEdit, bool newLineAllowed)
    {
        try
        {
            Cursor.Current = Cursors.WaitCursor;

            // In this case, we determine the number of grid fields to display using the first entity in the list
            List<GridEntry> entries = entities[0].GetGridFields(allowEdit, newLineAllowed);
            // Integer division. For example, 4 fields give 120/4 = 30. No tint index is passed.
            int pctXsize = 120 / entries.Count;
            PrepareGridForLoad(grid, entities.Count, entries, pctXsize);
            grid.Visible = false;
            //
            // Now populate the rows...
            //
            for (int pos = 0; pos < entities.Count; pos++)
            {
                entities[pos].GetGridFields(allowEdit, newLineAllowed);     // re-populates the entry values data
                PopulateGridRowText(grid, entities[pos], pos, entries);
             }
        }
        catch (Exception exc)
        {
            OutputLog.PROCESS_EXCEPTION("Grid", exc, false);
            return;
        }
        finally
        {
            GridLoadCompleted(grid);
            Cursor.Current = Cursors.Default;
        }
    }
    #endregion


    #region internal toggle support for grid colors
    
    /// <summary>
    /// Resets both color sets to copies of the base arrays and starts from the first set. Because
    /// copies are used, a change made through the active arrays never alters the base arrays.
    /// </summary>
    public static void InitToggle()
    {
        c_rowColor1 = (Color[])c_rowColor1Base.Clone();
        c_rowColor2 = (Color[])c_rowColor2Base.Clone();
        c_colorIndex = 0;
    }

    /// <summary>
    /// Stores the caller's arrays without copying them. Later changes by the caller show up in the
    /// colors returned. Each array must have an entry for every index passed to GetColor.
    /// </summary>
    public static void InitToggle(Color[] c1, Color[] c2)
    {
        c_rowColor1 = c1;
        c_rowColor2 = c2;
        c_colorIndex = 0;
    }

    /// <summary>
    /// The state is one static value shared by every grid. With toggleBefore true, the set is
    /// switched before reading, which alternates colors between row groups. index selects the shade
    /// within the current set. For example, right after InitToggle(), GetColor(0, true) switches to
    /// set 2 and returns its first color.
    /// </summary>
    public static Color GetColor(int index, bool toggleBefore)
    {
        if (toggleBefore)
        {
            c_colorIndex = c_colorIndex == 0 ? 1 : 0;
        }
        return c_colorIndex == 0 ? c_rowColor1[index] : c_rowColor2[index];
    }

    /// <summary>
    /// Each set holds two shades, so with the default sets GetColor accepts index 0 or 1 only.
    /// </summary>
    private static readonly Color[] c_rowColor1Base = [
            Color.FromArgb(240, 255, 229),
            Color.FromArgb(209, 255, 174)];
        private static readonly Color[] c_rowColor2Base = [
            Color.FromArgb(216, 241, 255),
            Color.FromArgb(190, 232, 255)];

    /// <summary>
    /// Used to highlight the comment cell of the matched whitelist row.
    /// </summary>
    private static readonly DataGridViewCellStyle c_styleH = new()
    { BackColor = Color.LightGreen, ForeColor = Color.Black };

    /// <summary>
    /// Used for every cell of the OPEN, BLOCKED or separator status row.
    /// </summary>
    private static readonly DataGridViewCellStyle c_styleS = new()
    { BackColor = Color.LightPink, ForeColor = Color.Black };

    /// <summary>
    /// Static initializers run in textual order, so these copies must stay declared after the base
    /// arrays, or Clone would run on null.
    /// </summary>
    private static Color[] c_rowColor1 = (Color[])c_rowColor1Base.Clone();
    private static Color[] c_rowColor2 = (Color[])c_rowColor2Base.Clone();

    private static int c_colorIndex = 0;
    #endregion
}
