/*
 * Builds a read-only dialog that lists the given title, the program's product name and version,
 * details of the database, and the DPI value kept by Program.
 */
using System;
using System.Windows.Forms;
using SoaGui;
using SoaScapeLib;

namespace SoaBrowser2
{
    /// <summary>
    /// Program and database information: versions, the loaded database and its save date, and
    /// the DPI mode the program asked for at start.
    /// </summary>
    public class FormInfo : Form
    {
        private TextBox textInfo;
        private Button buttonOK;

        public FormInfo(string title)
        {
            InitializeComponent();
            Text = title;
            // Read once so that all three database lines agree; with no database loaded they show
            // placeholders and an empty line.
            bool loaded = SoaBrowser.IsLoaded();
            textInfo.Text = string.Join(Environment.NewLine, new[]
            {
                title,
                "",
                "Program: " + Application.ProductName + " " + Application.ProductVersion,
                "Database: " + (loaded ? SoaBrowser.DatabaseName : "none loaded"),
                "Database saved on: " + (loaded ? Housekeeping.LastSaveTimeDate : "-"),
                loaded ? FsB.GetVersionStrings() : "",
                "",
                Program.DpiVal
            });
        }

        /// <summary>
        /// OK has DialogResult.OK and is the AcceptButton, so Enter or a click closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            textInfo = new TextBox();
            buttonOK = new Button();
            SuspendLayout();
            textInfo.Dock = DockStyle.Top;
            textInfo.Multiline = true;
            textInfo.ReadOnly = true;
            textInfo.Name = "textInfo";
            textInfo.Size = new Size(560, 200);
            textInfo.TabIndex = 1;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(470, 210);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(80, 28);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            AcceptButton = buttonOK;
            ClientSize = new Size(560, 250);
            Controls.Add(buttonOK);
            Controls.Add(textInfo);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormInfo";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
