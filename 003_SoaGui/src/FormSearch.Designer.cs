namespace SoaGui
{
	[System.Runtime.Versioning.SupportedOSPlatform("windows")] public partial class FormSearch
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSearch));
            this.comboInput = new System.Windows.Forms.ComboBox();
            this.labelEntity = new System.Windows.Forms.Label();
            this.comboProperties = new System.Windows.Forms.ComboBox();
            this.comboTypes = new System.Windows.Forms.ComboBox();
            this.panelTree = new System.Windows.Forms.Panel();
            this.labelMatch = new System.Windows.Forms.Label();
            this.labelCnt = new System.Windows.Forms.Label();
            this.comboFields = new System.Windows.Forms.ComboBox();
            this.labelField = new System.Windows.Forms.Label();
            this.buttonFirst = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonLast = new System.Windows.Forms.Button();
            this.buttonPrev = new System.Windows.Forms.Button();
            this.panelNavigation = new System.Windows.Forms.Panel();
            this.comboPercentage = new System.Windows.Forms.ComboBox();
            this.labelMethod = new System.Windows.Forms.Label();
            this.comboMethod = new System.Windows.Forms.ComboBox();
            this.buttonDone = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.labelBrowse = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelTree.SuspendLayout();
            this.panelNavigation.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboInput
            // 
            this.comboInput.AllowDrop = true;
            this.comboInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboInput.FormattingEnabled = true;
            this.comboInput.Location = new System.Drawing.Point(96, 22);
            this.comboInput.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboInput.Name = "comboInput";
            this.comboInput.Size = new System.Drawing.Size(627, 23);
            this.comboInput.TabIndex = 23;
            this.comboInput.TextChanged += new System.EventHandler(this.ComboInput_TextChanged);
            this.comboInput.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormSearch_DragDrop);
            this.comboInput.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormSearch_DragEnter);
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
            this.panelTree.TabIndex = 32;
            this.panelTree.Visible = false;
            // 
            // labelMatch
            // 
            this.labelMatch.AutoSize = true;
            this.labelMatch.Font = new System.Drawing.Font("Segoe UI", 10.8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMatch.ForeColor = System.Drawing.Color.Maroon;
            this.labelMatch.Location = new System.Drawing.Point(70, 15);
            this.labelMatch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMatch.Name = "labelMatch";
            this.labelMatch.Size = new System.Drawing.Size(95, 20);
            this.labelMatch.TabIndex = 33;
            this.labelMatch.Text = "NO MATCH!";
            // 
            // labelCnt
            // 
            this.labelCnt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCnt.AutoSize = true;
            this.labelCnt.Location = new System.Drawing.Point(227, 21);
            this.labelCnt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCnt.Name = "labelCnt";
            this.labelCnt.Size = new System.Drawing.Size(24, 15);
            this.labelCnt.TabIndex = 20;
            this.labelCnt.Text = "(...)";
            // 
            // comboFields
            // 
            this.comboFields.AllowDrop = true;
            this.comboFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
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
            this.comboFields.TabIndex = 30;
            this.comboFields.Visible = false;
            this.comboFields.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormSearch_DragDrop);
            this.comboFields.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormSearch_DragEnter);
            // 
            // labelField
            // 
            this.labelField.AutoSize = true;
            this.labelField.Location = new System.Drawing.Point(10, 109);
            this.labelField.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelField.Name = "labelField";
            this.labelField.Size = new System.Drawing.Size(22, 15);
            this.labelField.TabIndex = 29;
            this.labelField.Text = "IN:";
            this.labelField.Visible = false;
            // 
            // buttonFirst
            // 
            this.buttonFirst.BackColor = System.Drawing.Color.Transparent;
            this.buttonFirst.FlatAppearance.BorderSize = 0;
            this.buttonFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFirst.Image = ((System.Drawing.Image)(resources.GetObject("buttonFirst.Image")));
            this.buttonFirst.Location = new System.Drawing.Point(14, 7);
            this.buttonFirst.Margin = new System.Windows.Forms.Padding(0);
            this.buttonFirst.Name = "buttonFirst";
            this.buttonFirst.Size = new System.Drawing.Size(34, 48);
            this.buttonFirst.TabIndex = 16;
            this.buttonFirst.UseVisualStyleBackColor = false;
            this.buttonFirst.Click += new System.EventHandler(this.buttonFirst_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.BackColor = System.Drawing.Color.Transparent;
            this.buttonNext.FlatAppearance.BorderSize = 0;
            this.buttonNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
            this.buttonNext.Location = new System.Drawing.Point(96, 7);
            this.buttonNext.Margin = new System.Windows.Forms.Padding(0);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(34, 48);
            this.buttonNext.TabIndex = 19;
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonLast
            // 
            this.buttonLast.BackColor = System.Drawing.Color.Transparent;
            this.buttonLast.FlatAppearance.BorderSize = 0;
            this.buttonLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLast.Image = ((System.Drawing.Image)(resources.GetObject("buttonLast.Image")));
            this.buttonLast.Location = new System.Drawing.Point(137, 7);
            this.buttonLast.Margin = new System.Windows.Forms.Padding(0);
            this.buttonLast.Name = "buttonLast";
            this.buttonLast.Size = new System.Drawing.Size(34, 48);
            this.buttonLast.TabIndex = 18;
            this.buttonLast.UseVisualStyleBackColor = false;
            this.buttonLast.Click += new System.EventHandler(this.buttonLast_Click);
            // 
            // buttonPrev
            // 
            this.buttonPrev.BackColor = System.Drawing.Color.Transparent;
            this.buttonPrev.FlatAppearance.BorderSize = 0;
            this.buttonPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPrev.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrev.Image")));
            this.buttonPrev.Location = new System.Drawing.Point(54, 7);
            this.buttonPrev.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(34, 48);
            this.buttonPrev.TabIndex = 17;
            this.buttonPrev.UseVisualStyleBackColor = false;
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // panelNavigation
            // 
            this.panelNavigation.AllowDrop = true;
            this.panelNavigation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelNavigation.BackColor = System.Drawing.Color.LightBlue;
            this.panelNavigation.Controls.Add(this.labelCnt);
            this.panelNavigation.Controls.Add(this.buttonFirst);
            this.panelNavigation.Controls.Add(this.buttonNext);
            this.panelNavigation.Controls.Add(this.buttonLast);
            this.panelNavigation.Controls.Add(this.buttonPrev);
            this.panelNavigation.Location = new System.Drawing.Point(96, 146);
            this.panelNavigation.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panelNavigation.Name = "panelNavigation";
            this.panelNavigation.Size = new System.Drawing.Size(319, 57);
            this.panelNavigation.TabIndex = 31;
            this.panelNavigation.Visible = false;
            this.panelNavigation.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormSearch_DragDrop);
            this.panelNavigation.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormSearch_DragEnter);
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
            this.comboPercentage.TabIndex = 28;
            this.comboPercentage.Visible = false;
            // 
            // labelMethod
            // 
            this.labelMethod.AutoSize = true;
            this.labelMethod.Location = new System.Drawing.Point(14, 73);
            this.labelMethod.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMethod.Name = "labelMethod";
            this.labelMethod.Size = new System.Drawing.Size(33, 15);
            this.labelMethod.TabIndex = 27;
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
            this.comboMethod.TabIndex = 26;
            this.comboMethod.SelectedIndexChanged += new System.EventHandler(this.comboMethod_SelectedIndexChanged);
            // 
            // buttonDone
            // 
            this.buttonDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDone.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDone.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDone.Location = new System.Drawing.Point(609, 149);
            this.buttonDone.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(113, 54);
            this.buttonDone.TabIndex = 25;
            this.buttonDone.Text = "DONE";
            this.buttonDone.UseVisualStyleBackColor = false;
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSearch.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSearch.Location = new System.Drawing.Point(486, 149);
            this.buttonSearch.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(113, 54);
            this.buttonSearch.TabIndex = 24;
            this.buttonSearch.Text = "SEARCH";
            this.buttonSearch.UseVisualStyleBackColor = false;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // labelBrowse
            // 
            this.labelBrowse.AutoSize = true;
            this.labelBrowse.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrowse.ForeColor = System.Drawing.Color.MidnightBlue;
            this.labelBrowse.Location = new System.Drawing.Point(17, 166);
            this.labelBrowse.Name = "labelBrowse";
            this.labelBrowse.Size = new System.Drawing.Size(16, 15);
            this.labelBrowse.TabIndex = 34;
            this.labelBrowse.Text = "...";
            this.labelBrowse.Visible = false;
            // 
            // FormSearch
            // 
            this.AcceptButton = this.buttonSearch;
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(209)))), ((int)(((byte)(234)))));
            this.ClientSize = new System.Drawing.Size(736, 215);
            this.ControlBox = false;
            this.Controls.Add(this.labelBrowse);
            this.Controls.Add(this.comboInput);
            this.Controls.Add(this.panelTree);
            this.Controls.Add(this.labelMatch);
            this.Controls.Add(this.comboFields);
            this.Controls.Add(this.labelField);
            this.Controls.Add(this.panelNavigation);
            this.Controls.Add(this.comboPercentage);
            this.Controls.Add(this.labelMethod);
            this.Controls.Add(this.comboMethod);
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.buttonSearch);
            this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.Name = "FormSearch";
            this.Load += new System.EventHandler(this.FormSearch_Load);
            this.Shown += new System.EventHandler(this.FormSearch_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormSearch_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormSearch_DragEnter);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSearch_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormSearch_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormSearch_MouseUp);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.buttonSearch, 0);
            this.Controls.SetChildIndex(this.buttonDone, 0);
            this.Controls.SetChildIndex(this.comboMethod, 0);
            this.Controls.SetChildIndex(this.labelMethod, 0);
            this.Controls.SetChildIndex(this.comboPercentage, 0);
            this.Controls.SetChildIndex(this.panelNavigation, 0);
            this.Controls.SetChildIndex(this.labelField, 0);
            this.Controls.SetChildIndex(this.comboFields, 0);
            this.Controls.SetChildIndex(this.labelMatch, 0);
            this.Controls.SetChildIndex(this.panelTree, 0);
            this.Controls.SetChildIndex(this.comboInput, 0);
            this.Controls.SetChildIndex(this.labelBrowse, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelTree.ResumeLayout(false);
            this.panelTree.PerformLayout();
            this.panelNavigation.ResumeLayout(false);
            this.panelNavigation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboInput;
        private System.Windows.Forms.Label labelEntity;
        private System.Windows.Forms.ComboBox comboProperties;
        private System.Windows.Forms.ComboBox comboTypes;
        private System.Windows.Forms.Panel panelTree;
        private System.Windows.Forms.Label labelMatch;
        private System.Windows.Forms.Label labelCnt;
        private System.Windows.Forms.ComboBox comboFields;
        private System.Windows.Forms.Label labelField;
        private System.Windows.Forms.Button buttonFirst;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonLast;
        private System.Windows.Forms.Button buttonPrev;
        private System.Windows.Forms.Panel panelNavigation;
        private System.Windows.Forms.ComboBox comboPercentage;
        private System.Windows.Forms.Label labelMethod;
        private System.Windows.Forms.ComboBox comboMethod;
        private System.Windows.Forms.Button buttonDone;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.Label labelBrowse;
    }
}
