using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MiniExcelLibs;
using SoaGui;
using SoaScapeLib;

namespace SoaBrowser2
{
    /// <summary>
    /// Writes entity lists to Excel (.xlsx) files: one row per entity, with the columns the
    /// program's own grids show for it.
    /// </summary>
    public class UtilExcel
    {
        /// <summary>
        /// Saves the items as one worksheet and closes the file. The rows are laid out in a grid
        /// that is never shown, as the applications tab lays them out, so the add-on properties
        /// appear when ApplEntity.DisplayAddOnProperties is set. Returns false, with the reason in
        /// msg, when there is nothing to save or the file cannot be written.
        /// </summary>
        public bool SaveDataAndExit(string fileName, List<ComponentEntity> items, bool useNewLine, out string msg)
        {
            msg = "";
            if (items.Count == 0)
            {
                msg = "Nothing to save in " + fileName;
                return false;
            }
            using (DataGridView grid = new DataGridView { AllowUserToAddRows = false })
            {
                UtilGrid.RedisplayGridVerbose(grid, items.Cast<Entity>().ToList(), useNewLine);
                if (!SaveGrid(fileName, grid, out msg))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the rows and columns of a grid as one worksheet, as the grid shows them.
        /// </summary>
        public bool SaveGrid(string fileName, DataGridView grid, out string msg)
        {
            msg = "";
            if (grid.Columns.Count == 0)
            {
                msg = "No columns to save in " + fileName;
                return false;
            }
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            foreach (DataGridViewRow gridRow in grid.Rows)
            {
                if (gridRow.IsNewRow)
                    continue;
                Dictionary<string, object> row = new Dictionary<string, object>();
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    // Headers repeat across domain columns, so a repeated one gets its
                    // position appended to stay a separate column.
                    string header = row.ContainsKey(column.HeaderText) ? column.HeaderText + " (" + column.Index + ")" : column.HeaderText;
                    row[header] = gridRow.Cells[column.Index].Value;
                }
                rows.Add(row);
            }
            try
            {
                MiniExcel.SaveAs(fileName, rows, overwriteFile: true);
            }
            catch (Exception ex)
            {
                msg = "Cannot write " + fileName + ": " + ex.Message;
                return false;
            }
            OutputLog.LOG("Saved " + rows.Count + " rows in " + fileName);
            return true;
        }
    }
}
