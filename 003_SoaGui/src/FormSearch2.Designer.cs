namespace SoaGui
{
    partial class FormSearch2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSearch2));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.buttonFirst = new System.Windows.Forms.ToolStripButton();
            this.buttonPrev = new System.Windows.Forms.ToolStripButton();
            this.buttonNext = new System.Windows.Forms.ToolStripButton();
            this.buttonLast = new System.Windows.Forms.ToolStripButton();
            this.labelCnt = new System.Windows.Forms.ToolStripLabel();
            this.buttonDone = new System.Windows.Forms.ToolStripButton();
            this.buttonSearch = new System.Windows.Forms.ToolStripButton();
            this.labelMatch = new System.Windows.Forms.ToolStripLabel();
            this.labelBrowse = new System.Windows.Forms.Label();
            this.comboInput = new System.Windows.Forms.ComboBox();
            this.panelTree = new System.Windows.Forms.Panel();
            this.labelEntity = new System.Windows.Forms.Label();
            this.comboProperties = new System.Windows.Forms.ComboBox();
            this.comboTypes = new System.Windows.Forms.ComboBox();
            this.comboPercentage = new System.Windows.Forms.ComboBox();
            this.comboFields = new System.Windows.Forms.ComboBox();
            this.labelField = new System.Windows.Forms.Label();
            this.labelMethod = new System.Windows.Forms.Label();
            this.comboMethod = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.panelTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonFirst,
            this.buttonPrev,
            this.buttonNext,
            this.buttonLast,
            this.labelCnt,
            this.buttonDone,
            this.buttonSearch,
            this.labelMatch});
            this.toolStrip1.Location = new System.Drawing.Point(0, 171);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(736, 44);
            this.toolStrip1.TabIndex = 23;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // buttonFirst
            // 
            this.buttonFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonFirst.Image = ((System.Drawing.Image)(resources.GetObject("buttonFirst.Image")));
            this.buttonFirst.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonFirst.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.buttonFirst.Name = "buttonFirst";
            this.buttonFirst.Size = new System.Drawing.Size(36, 41);
            this.buttonFirst.Text = "toolStripButton1";
            this.buttonFirst.Click += new System.EventHandler(this.buttonFirst_Click);
            // 
            // buttonPrev
            // 
            this.buttonPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonPrev.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrev.Image")));
            this.buttonPrev.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonPrev.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(36, 36);
            this.buttonPrev.Text = "toolStripButton1";
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
            this.buttonNext.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonNext.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(36, 36);
            this.buttonNext.Text = "toolStripButton1";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonLast
            // 
            this.buttonLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonLast.Image = ((System.Drawing.Image)(resources.GetObject("buttonLast.Image")));
            this.buttonLast.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonLast.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.buttonLast.Name = "buttonLast";
            this.buttonLast.Size = new System.Drawing.Size(36, 36);
            this.buttonLast.Text = "toolStripButton1";
            this.buttonLast.Click += new System.EventHandler(this.buttonLast_Click);
            // 
            // labelCnt
            // 
            this.labelCnt.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.labelCnt.Name = "labelCnt";
            this.labelCnt.Size = new System.Drawing.Size(24, 36);
            this.labelCnt.Text = "(...)";
            // 
            // buttonDone
            // 
            this.buttonDone.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonDone.BackColor = System.Drawing.Color.AliceBlue;
            this.buttonDone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.buttonDone.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Italic);
            this.buttonDone.ForeColor = System.Drawing.Color.DarkBlue;
            this.buttonDone.Image = ((System.Drawing.Image)(resources.GetObject("buttonDone.Image")));
            this.buttonDone.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonDone.Margin = new System.Windows.Forms.Padding(10, 8, 10, 4);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Padding = new System.Windows.Forms.Padding(4);
            this.buttonDone.Size = new System.Drawing.Size(55, 32);
            this.buttonDone.Text = "Done";
            this.buttonDone.ToolTipText = "Done";
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.buttonSearch.BackColor = System.Drawing.Color.AliceBlue;
            this.buttonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.buttonSearch.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Italic);
            this.buttonSearch.ForeColor = System.Drawing.Color.DarkBlue;
            this.buttonSearch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearch.Image")));
            this.buttonSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSearch.Margin = new System.Windows.Forms.Padding(10, 8, 0, 4);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Padding = new System.Windows.Forms.Padding(4);
            this.buttonSearch.Size = new System.Drawing.Size(63, 32);
            this.buttonSearch.Text = "Search";
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // labelMatch
            // 
            this.labelMatch.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMatch.ForeColor = System.Drawing.Color.Maroon;
            this.labelMatch.Name = "labelMatch";
            this.labelMatch.Size = new System.Drawing.Size(77, 36);
            this.labelMatch.Text = "NO MATCH";
            // 
            // labelBrowse
            // 
            this.labelBrowse.AutoSize = true;
            this.labelBrowse.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrowse.ForeColor = System.Drawing.Color.MidnightBlue;
            this.labelBrowse.Location = new System.Drawing.Point(16, 150);
            this.labelBrowse.Name = "labelBrowse";
            this.labelBrowse.Size = new System.Drawing.Size(16, 15);
            this.labelBrowse.TabIndex = 41;
            this.labelBrowse.Text = "...";
            this.labelBrowse.Visible = false;
            // 
            // comboInput
            // 
            this.comboInput.AllowDrop = true;
            this.comboInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboInput.FormattingEnabled = true;
            this.comboInput.Location = new System.Drawing.Point(96, 22);
            this.comboInput.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboInput.Name = "comboInput";
            this.comboInput.Size = new System.Drawing.Size(627, 23);
            this.comboInput.TabIndex = 35;
            this.comboInput.TextChanged += new System.EventHandler(this.ComboInput_TextChanged);
            // 
            // panelTree
            // 
            this.panelTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTree.Controls.Add(this.labelEntity);
            this.panelTree.Controls.Add(this.comboProperties);
            this.panelTree.Controls.Add(this.comboTypes);
            this.panelTree.Location = new System.Drawing.Point(89, 37);
            this.panelTree.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panelTree.Name = "panelTree";
            this.panelTree.Size = new System.Drawing.Size(640, 57);
            this.panelTree.TabIndex = 39;
            this.panelTree.Visible = false;
            // 
            // labelEntity
            // 
            this.labelEntity.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelEntity.AutoSize = true;
            this.labelEntity.Location = new System.Drawing.Point(301, 18);
            this.labelEntity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelEntity.Name = "labelEntity";
            this.labelEntity.Size = new System.Drawing.Size(25, 15);
            this.labelEntity.TabIndex = 20;
            this.labelEntity.Text = "OF:";
            this.labelEntity.Visible = false;
            // 
            // comboProperties
            // 
            this.comboProperties.BackColor = System.Drawing.Color.Beige;
            this.comboProperties.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboProperties.FormattingEnabled = true;
            this.comboProperties.Items.AddRange(new object[] {
            "<DISPLAYED TEXT>",
            "Names & Descriptions",
            "Names",
            "Descriptions"});
            this.comboProperties.Location = new System.Drawing.Point(7, 15);
            this.comboProperties.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboProperties.Name = "comboProperties";
            this.comboProperties.Size = new System.Drawing.Size(265, 23);
            this.comboProperties.TabIndex = 19;
            this.comboProperties.SelectedIndexChanged += new System.EventHandler(this.comboProperties_SelectedIndexChanged);
            // 
            // comboTypes
            // 
            this.comboTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboTypes.BackColor = System.Drawing.Color.Beige;
            this.comboTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTypes.FormattingEnabled = true;
            this.comboTypes.Items.AddRange(new object[] {
            "BY MATCHING EXACT TEXT",
            "USING SIMPLE WILD CARDS",
            "USING REGULAR EXPRESSION",
            "BY FUZZY MATCHING"});
            this.comboTypes.Location = new System.Drawing.Point(369, 15);
            this.comboTypes.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboTypes.Name = "comboTypes";
            this.comboTypes.Size = new System.Drawing.Size(265, 23);
            this.comboTypes.TabIndex = 18;
            this.comboTypes.Visible = false;
            // 
            // comboPercentage
            // 
            this.comboPercentage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPercentage.FormattingEnabled = true;
            this.comboPercentage.Items.AddRange(new object[] {
            "> 90%",
            "> 80%",
            "> 70%",
            "> 60%",
            "> 50%"});
            this.comboPercentage.Location = new System.Drawing.Point(634, 63);
            this.comboPercentage.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboPercentage.Name = "comboPercentage";
            this.comboPercentage.Size = new System.Drawing.Size(88, 23);
            this.comboPercentage.TabIndex = 43;
            this.comboPercentage.Visible = false;
            // 
            // comboFields
            // 
            this.comboFields.AllowDrop = true;
            this.comboFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboFields.BackColor = System.Drawing.SystemColors.Control;
            this.comboFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFields.FormattingEnabled = true;
            this.comboFields.Items.AddRange(new object[] {
            "BY MATCHING EXACT TEXT",
            "USING SIMPLE WILD CARDS",
            "USING REGULAR EXPRESSION",
            "BY FUZZY MATCHING"});
            this.comboFields.Location = new System.Drawing.Point(96, 104);
            this.comboFields.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboFields.Name = "comboFields";
            this.comboFields.Size = new System.Drawing.Size(620, 23);
            this.comboFields.TabIndex = 38;
            this.comboFields.Visible = false;
            // 
            // labelField
            // 
            this.labelField.AutoSize = true;
            this.labelField.Location = new System.Drawing.Point(10, 109);
            this.labelField.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelField.Name = "labelField";
            this.labelField.Size = new System.Drawing.Size(22, 15);
            this.labelField.TabIndex = 37;
            this.labelField.Text = "IN:";
            this.labelField.Visible = false;
            // 
            // labelMethod
            // 
            this.labelMethod.AutoSize = true;
            this.labelMethod.Location = new System.Drawing.Point(14, 73);
            this.labelMethod.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMethod.Name = "labelMethod";
            this.labelMethod.Size = new System.Drawing.Size(33, 15);
            this.labelMethod.TabIndex = 36;
            this.labelMethod.Text = "FIND";
            // 
            // comboMethod
            // 
            this.comboMethod.BackColor = System.Drawing.Color.Beige;
            this.comboMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMethod.FormattingEnabled = true;
            this.comboMethod.Items.AddRange(new object[] {
            "MATCHING EXACT TEXT",
            "USING SIMPLE WILD CARDS",
            "USING REGULAR EXPRESSION",
            "FUZZY MATCHING"});
            this.comboMethod.Location = new System.Drawing.Point(96, 63);
            this.comboMethod.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboMethod.Name = "comboMethod";
            this.comboMethod.Size = new System.Drawing.Size(518, 23);
            this.comboMethod.TabIndex = 42;
            this.comboMethod.SelectedIndexChanged += new System.EventHandler(this.comboMethod_SelectedIndexChanged);
            // 
            // FormSearch2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(736, 215);
            this.ControlBox = false;
            this.Controls.Add(this.labelBrowse);
            this.Controls.Add(this.comboInput);
            this.Controls.Add(this.panelTree);
            this.Controls.Add(this.comboFields);
            this.Controls.Add(this.labelField);
            this.Controls.Add(this.labelMethod);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.comboPercentage);
            this.Controls.Add(this.comboMethod);
            this.Name = "FormSearch2";
            this.Load += new System.EventHandler(this.FormSearch_Load);
            this.Shown += new System.EventHandler(this.FormSearch_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormSearch_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormSearch_DragEnter);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSearch_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSearch_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormSearch_MouseUp);
            this.Controls.SetChildIndex(this.comboMethod, 0);
            this.Controls.SetChildIndex(this.comboPercentage, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.toolStrip1, 0);
            this.Controls.SetChildIndex(this.labelMethod, 0);
            this.Controls.SetChildIndex(this.labelField, 0);
            this.Controls.SetChildIndex(this.comboFields, 0);
            this.Controls.SetChildIndex(this.panelTree, 0);
            this.Controls.SetChildIndex(this.comboInput, 0);
            this.Controls.SetChildIndex(this.labelBrowse, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelTree.ResumeLayout(false);
            this.panelTree.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton buttonFirst;
        private System.Windows.Forms.ToolStripButton buttonPrev;
        private System.Windows.Forms.ToolStripButton buttonNext;
        private System.Windows.Forms.ToolStripButton buttonLast;
        private System.Windows.Forms.ToolStripLabel labelCnt;
        private System.Windows.Forms.ToolStripButton buttonSearch;
        private System.Windows.Forms.ToolStripButton buttonDone;
        private System.Windows.Forms.Label labelBrowse;
        private System.Windows.Forms.ComboBox comboInput;
        private System.Windows.Forms.Panel panelTree;
        private System.Windows.Forms.Label labelEntity;
        private System.Windows.Forms.ComboBox comboProperties;
        private System.Windows.Forms.ComboBox comboTypes;
        private System.Windows.Forms.ComboBox comboFields;
        private System.Windows.Forms.Label labelField;
        private System.Windows.Forms.Label labelMethod;
        private System.Windows.Forms.ComboBox comboMethod;
        private System.Windows.Forms.ToolStripLabel labelMatch;
        private System.Windows.Forms.ComboBox comboPercentage;
    }
}
