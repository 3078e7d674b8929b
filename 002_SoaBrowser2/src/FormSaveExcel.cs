/*
 * Collects the Save to Excel options in a modal dialog. Its properties read the controls directly,
 * so they give the state at the moment they are read, normally after ShowDialog returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SoaScapeLib;

namespace SoaBrowser2
{
    /// <summary>
    /// Options of the Save to Excel command: all applications (with or without composites), one
    /// file per chosen service domain, add-on properties, and new lines inside cells.
    /// </summary>
    public class FormSaveExcel : Form
    {
        private CheckBox checkSaveAll;
        private CheckBox checkComposites;
        private CheckBox checkProperties;
        private CheckBox checkNewLine;
        private Label labelDomains;
        private CheckedListBox listDomains;
        private Button buttonOK;
        private Button buttonCancel;

        public bool SaveAll => checkSaveAll.Checked;
        public bool SaveComposites => checkComposites.Checked;
        public bool IncludeProperties => checkProperties.Checked;
        public bool UseNewLine => checkNewLine.Checked;
        /// <summary>
        /// Lazy: enumerates the checked items, which are the ServiceDomainEntity objects that the
        /// constructor adds; empty when none is checked.
        /// </summary>
        public IEnumerable<ServiceDomainEntity> DomainsToSave => listDomains.CheckedItems.Cast<ServiceDomainEntity>();

        public FormSaveExcel()
        {
            InitializeComponent();
            // The list shows each domain by its ToString text, and none is checked at first.
            listDomains.Items.AddRange(SoaBrowser.AllServiceDomains.Cast<object>().ToArray());
        }

        private void InitializeComponent()
        {
            checkSaveAll = new CheckBox();
            checkComposites = new CheckBox();
            checkProperties = new CheckBox();
            checkNewLine = new CheckBox();
            labelDomains = new Label();
            listDomains = new CheckedListBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            checkSaveAll.AutoSize = true;
            checkSaveAll.Checked = true;
            checkSaveAll.Location = new Point(12, 12);
            checkSaveAll.Name = "checkSaveAll";
            checkSaveAll.Text = "All applications";
            checkComposites.AutoSize = true;
            checkComposites.Location = new Point(12, 40);
            checkComposites.Name = "checkComposites";
            checkComposites.Text = "Also the composite applications, in a (comp) file";
            checkProperties.AutoSize = true;
            checkProperties.Location = new Point(12, 68);
            checkProperties.Name = "checkProperties";
            checkProperties.Text = "Include the add-on properties";
            checkNewLine.AutoSize = true;
            checkNewLine.Location = new Point(12, 96);
            checkNewLine.Name = "checkNewLine";
            checkNewLine.Text = "New lines inside cells";
            labelDomains.AutoSize = true;
            labelDomains.Location = new Point(12, 128);
            labelDomains.Name = "labelDomains";
            labelDomains.Text = "One file per service domain:";
            listDomains.CheckOnClick = true;
            listDomains.Location = new Point(12, 150);
            listDomains.Name = "listDomains";
            listDomains.Size = new Size(396, 100);
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(236, 262);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(80, 28);
            buttonOK.Text = "Save";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(328, 262);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(80, 28);
            buttonCancel.Text = "Cancel";
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(420, 302);
            Controls.AddRange(new Control[] { checkSaveAll, checkComposites, checkProperties, checkNewLine, labelDomains, listDomains, buttonOK, buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSaveExcel";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Save to Excel";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
