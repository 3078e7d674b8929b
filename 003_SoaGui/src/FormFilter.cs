/*
 * Lets the user pick a subset of objects in a checked list and choose whether that subset is
 * included or excluded, with the outcome returned through Selection. The constructor fills the
 * list from the input and checks items from a given Filter, or checks all of them when none is
 * given. An All/None box mirrors the list: each item check recomputes its state, and clicking the
 * box sets every item. On closing, the checked items and the Include radio are written into
 * Selection, unless the user cancelled or chose No Filter, which leaves Selection null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SoaGui
{
    /// <summary>
    /// A non-modal form that implements filtering. 
    /// </summary>
    public class FormFilter : Form
    {
        #region instance data and constructor
        public FormFilter(List<Object> input, Filter filter = null)
        {
            InitializeComponent();
            // Removes the item the designer put into the list.
            listAll.Items.Clear();
            // filter === null, initialize with input, all checked, no exclusion
            if (filter == null)
            {
                Selection = new Filter { Inclusion = true, Selection = input.ToList() };
                radioInclude.Checked = true;
                foreach (var item in input)
                {
                    int index = listAll.Items.Add(item);    // all items are initially checked
                    listAll.SetItemChecked(index, true);
                }
            }
            else
            {
                // Selection is the caller's own Filter object, so a successful close rewrites its
                // Selection and Inclusion in place.
                Selection = filter;
                radioInclude.Checked = filter.Inclusion;
                radioExclude.Checked = filter.Exclusion;
                foreach (var item in input)
                {
                    int index = listAll.Items.Add(item);
                    // An item starts checked only if the filter's Selection contains it.
                    bool check = Selection.Selection.Contains(item);
                    listAll.SetItemChecked(index, check);
                }
            }
        }
        #endregion

        public void Heading(string heading) { labelHeading.Text = heading; }
        public Filter Selection { get; private set; }

        #region checkbox all item event handling

        private void checkAll_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.GetType() != typeof(CheckBox)) { return; }
            // Only user clicks reach here, because setCheckAllState detaches this handler while it
            // sets the box. Each SetItemChecked below raises ItemCheck, which recomputes the box
            // until it settles on all or none.
            bool allChecked = (sender as CheckBox).CheckState == CheckState.Checked;
            for (int index = 0; index < listAll.Items.Count; index++)
            {
                listAll.SetItemChecked(index, allChecked);
            }
        }
        private void FormFilter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Null means No Filter was clicked; on Cancel the Filter is left as it was.
            if (Selection == null || DialogResult == DialogResult.Cancel) { return; }
            // Checking none or all is refused: the close is cancelled and the form stays open.
            if (listAll.CheckedItems.Count == 0 || listAll.CheckedItems.Count == listAll.Items.Count)
            {
                e.Cancel = true;
                FsB.INFORM(@"Click on ""No Filter"" instead of selecting all items", "Invalid choice", this);
                return;
            }
            Selection.Selection = listAll.CheckedItems.Cast<Object>().ToList();
            Selection.Inclusion = radioInclude.Checked;
        }
        private void buttonFilter_Click(object sender, EventArgs e)
        {

        }

        private void buttonNoFilter_Click(object sender, EventArgs e)
        {
            Selection = null;
        }

        private void listAll_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            setCheckAllState(sender as ListBox, e.Index, e.NewValue);
        }
        private void setCheckAllState(ListBox? listBox, int itemChangingIndex = -1, CheckState newValue = CheckState.Indeterminate)
        {
            if (listBox is null) { return; }
            // Detaching the handler keeps this programmatic change from pushing the new state back
            // onto every item.
            checkAll.CheckedChanged -= checkAll_CheckedChanged;
            checkAll.CheckState = checkAllNewState(listBox, itemChangingIndex, newValue);
            checkAll.CheckedChanged += checkAll_CheckedChanged;
        }
        private CheckState checkAllNewState(ListBox listBox,
        int itemChangingIndex, CheckState newValue)
        {
            // ItemCheck fires before the item's state changes, so the pending change is applied to
            // a copy of the current checked indices. With three items and items 0 and 1 checked,
            // checking item 2 gives a count of 3 and Checked, while unchecking item 1 leaves one
            // and gives Indeterminate.
            var checkedIndices = listAll.CheckedIndices.Cast<int>().ToList();
            if (itemChangingIndex >= 0 && newValue != CheckState.Indeterminate)
            {
                if (checkedIndices.Contains(itemChangingIndex))
                {
                    if (newValue == CheckState.Unchecked)
                    {
                        checkedIndices.Remove(itemChangingIndex);
                    }
                }
                else
                {
                    if (newValue == CheckState.Checked)
                    {
                        checkedIndices.Add(itemChangingIndex);
                    }
                }
            }
            if (checkedIndices.Count == 0) { return CheckState.Unchecked; }
            if (checkedIndices.Count == listBox.Items.Count) { return CheckState.Checked; }
            return CheckState.Indeterminate;
        }
        private void FormFilter_Load(object sender, EventArgs e)
        {
            // An index of -1 skips the pending-change step, so the box just reflects the initial
            // checks.
            setCheckAllState(listAll, -1, CheckState.Indeterminate);
        }

        #endregion

        #region generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            radioInclude = new RadioButton();
            radioExclude = new RadioButton();
            checkAll = new CheckBox();
            listAll = new CheckedListBox();
            buttonFilter = new Button();
            buttonCancel = new Button();
            buttonNoFilter = new Button();
            labelHeading = new Label();
            SuspendLayout();
            // 
            // radioInclude
            // 
            radioInclude.AutoSize = true;
            radioInclude.Location = new Point(13, 51);
            radioInclude.Margin = new Padding(2);
            radioInclude.Name = "radioInclude";
            radioInclude.Size = new Size(64, 19);
            radioInclude.TabIndex = 0;
            radioInclude.TabStop = true;
            radioInclude.Text = "Include";
            radioInclude.UseVisualStyleBackColor = true;
            // 
            // radioExclude
            // 
            radioExclude.AutoSize = true;
            radioExclude.Location = new Point(13, 72);
            radioExclude.Margin = new Padding(2);
            radioExclude.Name = "radioExclude";
            radioExclude.Size = new Size(65, 19);
            radioExclude.TabIndex = 1;
            radioExclude.TabStop = true;
            radioExclude.Text = "Exclude";
            radioExclude.UseVisualStyleBackColor = true;
            // 
            // checkAll
            // 
            checkAll.Anchor = AnchorStyles.Top;
            checkAll.AutoSize = true;
            checkAll.Location = new Point(74, 98);
            checkAll.Margin = new Padding(2);
            checkAll.Name = "checkAll";
            checkAll.Size = new Size(74, 19);
            checkAll.TabIndex = 24;
            checkAll.Text = "All/None";
            checkAll.UseVisualStyleBackColor = true;
            checkAll.CheckedChanged += checkAll_CheckedChanged;
            // 
            // listAll
            // 
            listAll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            listAll.BackColor = System.Drawing.SystemColors.Control;
            listAll.BorderStyle = BorderStyle.None;
            listAll.CheckOnClick = true;
            listAll.FormattingEnabled = true;
            listAll.Items.AddRange(new object[] { "123" });
            listAll.Location = new Point(86, 129);
            listAll.Margin = new Padding(2);
            listAll.Name = "listAll";
            listAll.Size = new Size(265, 198);
            listAll.TabIndex = 23;
            listAll.ItemCheck += listAll_ItemCheck;
            // 
            // buttonFilter
            // 
            buttonFilter.Anchor = AnchorStyles.Bottom;
            buttonFilter.AutoSize = true;
            buttonFilter.BackColor = System.Drawing.SystemColors.Control;
            buttonFilter.DialogResult = DialogResult.Yes;
            buttonFilter.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            buttonFilter.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            buttonFilter.Location = new Point(261, 365);
            buttonFilter.Margin = new Padding(2);
            buttonFilter.Name = "buttonFilter";
            buttonFilter.Size = new Size(70, 31);
            buttonFilter.TabIndex = 25;
            buttonFilter.Text = "Filter";
            buttonFilter.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonFilter.UseVisualStyleBackColor = false;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom;
            buttonCancel.AutoSize = true;
            buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            buttonCancel.Location = new Point(101, 365);
            buttonCancel.Margin = new Padding(2);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(70, 31);
            buttonCancel.TabIndex = 26;
            buttonCancel.Text = "Cancel";
            buttonCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonNoFilter
            // 
            buttonNoFilter.Anchor = AnchorStyles.Bottom;
            buttonNoFilter.AutoSize = true;
            buttonNoFilter.BackColor = System.Drawing.SystemColors.Control;
            buttonNoFilter.DialogResult = DialogResult.No;
            buttonNoFilter.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            buttonNoFilter.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            buttonNoFilter.Location = new Point(180, 365);
            buttonNoFilter.Margin = new Padding(2);
            buttonNoFilter.Name = "buttonNoFilter";
            buttonNoFilter.Size = new Size(70, 31);
            buttonNoFilter.TabIndex = 27;
            buttonNoFilter.Text = "No Filter";
            buttonNoFilter.TextImageRelation = TextImageRelation.ImageBeforeText;
            buttonNoFilter.UseVisualStyleBackColor = false;
            buttonNoFilter.Click += buttonNoFilter_Click;
            // 
            // labelHeading
            // 
            labelHeading.AutoSize = true;
            labelHeading.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelHeading.ForeColor = Color.Navy;
            labelHeading.Location = new Point(13, 9);
            labelHeading.Name = "labelHeading";
            labelHeading.Size = new Size(47, 21);
            labelHeading.TabIndex = 28;
            labelHeading.Text = "Filter";
            // 
            // FormFilter
            // 
            AcceptButton = buttonFilter;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(427, 411);
            Controls.Add(labelHeading);
            Controls.Add(buttonNoFilter);
            Controls.Add(buttonCancel);
            Controls.Add(buttonFilter);
            Controls.Add(checkAll);
            Controls.Add(listAll);
            Controls.Add(radioExclude);
            Controls.Add(radioInclude);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Margin = new Padding(2);
            Name = "FormFilter";
            FormClosing += FormFilter_FormClosing;
            Load += FormFilter_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #endregion

        private IContainer components;
        private RadioButton radioInclude;
        private RadioButton radioExclude;
        private CheckBox checkAll;
        /// <summary>
        /// Holds the caller's input objects; the checked ones become Selection.Selection on a valid
        /// close.
        /// </summary>
        private CheckedListBox listAll;
        private Button buttonFilter;
        private Button buttonCancel;
        private Button buttonNoFilter;

        private Label labelHeading;
    }
}
