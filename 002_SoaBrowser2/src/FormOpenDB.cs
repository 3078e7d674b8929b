/*
 * Offers the database files that still exist, taken from the saved last and previous paths and
 * from the database directory, and returns the user's pick, from the list or a file dialog,
 * through SelectedFile. PreviousDatabases is the caller's own collection, so choose edits it in
 * place. The caller reads LastDatabase, PreviousDatabases and SelectedFile after the dialog closes
 * with OK. Cancel never reaches choose, so nothing changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SoaBrowser2
{
    /// <summary>
    /// Lets the user choose the database file: the last one, a previous one, one found in the
    /// database directory, or any other through Browse. On OK the chosen file becomes
    /// LastDatabase and the one used before it moves to the top of PreviousDatabases.
    /// </summary>
    public class FormOpenDB : Form
    {
        /// <summary>
        /// Upper bound on PreviousDatabases after each choose; entries after the first ten are
        /// dropped.
        /// </summary>
        private const int c_maxPrevious = 10;
        private const string c_dbFilter = "SoaBrowser database (*.json)|*.json|All files (*.*)|*.*";
        private readonly string m_dbDir;
        private Label labelPrompt;
        private ListBox listDatabases;
        private Button buttonOpen;
        private Button buttonBrowse;
        private Button buttonCancel;

        public string LastDatabase { get; private set; }
        public StringCollection PreviousDatabases { get; private set; }
        public string SelectedFile { get; private set; } = "";

        public FormOpenDB(string lastDb, StringCollection previousDbs, string dbDir)
        {
            InitializeComponent();
            LastDatabase = lastDb ?? "";
            PreviousDatabases = previousDbs ?? new StringCollection();
            m_dbDir = dbDir ?? "";

            // Only files that still exist are offered, each once: the last one first, then the
            // previous ones, then those of the database directory.
            List<string> candidates = new List<string> { LastDatabase };
            candidates.AddRange(PreviousDatabases.Cast<string>());
            if (Directory.Exists(m_dbDir))
                candidates.AddRange(Directory.GetFiles(m_dbDir, "*.json").OrderBy(f => f));
            // Distinct keeps the first occurrence, so a file that is both last and previous
            // appears once, at the earlier place. An empty LastDatabase fails File.Exists and is
            // left out.
            listDatabases.Items.AddRange(candidates.Where(File.Exists).Distinct().Cast<object>().ToArray());
            if (listDatabases.Items.Count > 0)
                listDatabases.SelectedIndex = 0;
            else
                labelPrompt.Text = "No database found in " + m_dbDir + ". Browse for the database file.";
        }

        /// <summary>
        /// Example: with LastDatabase A and PreviousDatabases [B, A, C], choosing C gives [A, B, C]
        /// once A moves to the top, then [A, B] once C is removed, and LastDatabase becomes C.
        /// Choosing A again only removes A from the list.
        /// </summary>
        private void choose(string file)
        {
            if (!string.IsNullOrWhiteSpace(LastDatabase) && LastDatabase != file)
            {
                PreviousDatabases.Remove(LastDatabase);
                PreviousDatabases.Insert(0, LastDatabase);
            }
            PreviousDatabases.Remove(file);
            while (PreviousDatabases.Count > c_maxPrevious)
                PreviousDatabases.RemoveAt(c_maxPrevious);
            LastDatabase = file;
            SelectedFile = file;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Runs for both the Open button and a double-click; with nothing selected it does nothing
        /// and the dialog stays open.
        /// </summary>
        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (listDatabases.SelectedItem is string file)
                choose(file);
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = c_dbFilter;
                dlg.Title = "Select the database";
                if (Directory.Exists(m_dbDir))
                    dlg.InitialDirectory = m_dbDir;
                // A cancelled file dialog returns to the list without choosing.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    choose(dlg.FileName);
            }
        }

        private void InitializeComponent()
        {
            labelPrompt = new Label();
            listDatabases = new ListBox();
            buttonOpen = new Button();
            buttonBrowse = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            labelPrompt.Location = new Point(12, 9);
            labelPrompt.Name = "labelPrompt";
            labelPrompt.Size = new Size(576, 36);
            labelPrompt.Text = "Select the database to open:";
            listDatabases.HorizontalScrollbar = true;
            listDatabases.Location = new Point(12, 48);
            listDatabases.Name = "listDatabases";
            listDatabases.Size = new Size(576, 180);
            listDatabases.TabIndex = 0;
            listDatabases.DoubleClick += new EventHandler(buttonOpen_Click);
            buttonOpen.Location = new Point(316, 240);
            buttonOpen.Name = "buttonOpen";
            buttonOpen.Size = new Size(86, 28);
            buttonOpen.TabIndex = 1;
            buttonOpen.Text = "Open";
            buttonOpen.Click += new EventHandler(buttonOpen_Click);
            buttonBrowse.Location = new Point(409, 240);
            buttonBrowse.Name = "buttonBrowse";
            buttonBrowse.Size = new Size(86, 28);
            buttonBrowse.TabIndex = 2;
            buttonBrowse.Text = "Browse ...";
            buttonBrowse.Click += new EventHandler(buttonBrowse_Click);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(502, 240);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(86, 28);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "Cancel";
            AcceptButton = buttonOpen;
            CancelButton = buttonCancel;
            ClientSize = new Size(600, 280);
            Controls.AddRange(new Control[] { labelPrompt, listDatabases, buttonOpen, buttonBrowse, buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormOpenDB";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Open Database";
            ResumeLayout(false);
        }
    }
}
