namespace SoaGui
{
    partial class FormList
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

        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel labelWarningImg;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel labelWarningTxt;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox checkAll;
        private System.Windows.Forms.Button buttonDone;
        private System.Windows.Forms.Button buttonAction;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckedListBox listEntities;
        private System.Windows.Forms.TextBox textInfo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button buttonChangeLayout;
        private System.Windows.Forms.DataGridView gridEntities;
        private System.Windows.Forms.ContextMenuStrip contextMenuFindOnly;
        private System.Windows.Forms.ToolStripMenuItem find2MenuItem;
        private System.Windows.Forms.ToolStripMenuItem deselect2MenuItem;
        private System.Windows.Forms.CheckBox checkNewLine;
        private System.Windows.Forms.Button buttonBrowse2;
        private System.Windows.Forms.Button buttonBrowse1;
        private System.Windows.Forms.CheckBox checkCancelAll;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormList));
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.labelWarningImg = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelWarningTxt = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkNewLine = new System.Windows.Forms.CheckBox();
            this.buttonChangeLayout = new System.Windows.Forms.Button();
            this.textInfo = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkAll = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkCancelAll = new System.Windows.Forms.CheckBox();
            this.buttonBrowse2 = new System.Windows.Forms.Button();
            this.buttonBrowse1 = new System.Windows.Forms.Button();
            this.buttonDone = new System.Windows.Forms.Button();
            this.buttonAction = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.listEntities = new System.Windows.Forms.CheckedListBox();
            this.gridEntities = new System.Windows.Forms.DataGridView();
            this.contextMenuFindOnly = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.find2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deselect2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEntities)).BeginInit();
            this.contextMenuFindOnly.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelWarningImg,
            this.statusLabel,
            this.toolStripStatusLabel2,
            this.labelWarningTxt});
            this.statusStrip.Location = new System.Drawing.Point(0, 562);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1234, 22);
            this.statusStrip.TabIndex = 7;
            // 
            // labelWarningImg
            // 
            this.labelWarningImg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.labelWarningImg.Image = global::SoaGui.Properties.Resources.alert_yellow;
            this.labelWarningImg.Name = "labelWarningImg";
            this.labelWarningImg.Padding = new System.Windows.Forms.Padding(15, 2, 2, 2);
            this.labelWarningImg.Size = new System.Drawing.Size(49, 36);
            this.labelWarningImg.Visible = false;
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.statusLabel.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.statusLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(13, 17);
            this.statusLabel.Text = "  ";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.ForeColor = System.Drawing.Color.DarkMagenta;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(13, 17);
            this.toolStripStatusLabel2.Text = "  ";
            this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // labelWarningTxt
            // 
            this.labelWarningTxt.BackColor = System.Drawing.SystemColors.Control;
            this.labelWarningTxt.Name = "labelWarningTxt";
            this.labelWarningTxt.Size = new System.Drawing.Size(37, 17);
            this.labelWarningTxt.Text = "------";
            this.labelWarningTxt.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.checkNewLine);
            this.panel1.Controls.Add(this.buttonChangeLayout);
            this.panel1.Controls.Add(this.textInfo);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.checkAll);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1234, 101);
            this.panel1.TabIndex = 8;
            // 
            // checkNewLine
            // 
            this.checkNewLine.AutoSize = true;
            this.checkNewLine.Checked = true;
            this.checkNewLine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkNewLine.Location = new System.Drawing.Point(116, 61);
            this.checkNewLine.Name = "checkNewLine";
            this.checkNewLine.Size = new System.Drawing.Size(97, 19);
            this.checkNewLine.TabIndex = 4;
            this.checkNewLine.Text = "Use New Line";
            this.checkNewLine.UseVisualStyleBackColor = true;
            this.checkNewLine.CheckedChanged += new System.EventHandler(this.CheckNewLine_CheckedChanged);
            // 
            // buttonChangeLayout
            // 
            this.buttonChangeLayout.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonChangeLayout.AutoSize = true;
            this.buttonChangeLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonChangeLayout.BackColor = System.Drawing.SystemColors.Control;
            this.buttonChangeLayout.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.buttonChangeLayout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonChangeLayout.Location = new System.Drawing.Point(1122, 37);
            this.buttonChangeLayout.Name = "buttonChangeLayout";
            this.buttonChangeLayout.Size = new System.Drawing.Size(98, 27);
            this.buttonChangeLayout.TabIndex = 3;
            this.buttonChangeLayout.Text = "SHOW IN GRID";
            this.buttonChangeLayout.UseVisualStyleBackColor = false;
            this.buttonChangeLayout.Click += new System.EventHandler(this.buttonChangeLayout_Click);
            // 
            // textInfo
            // 
            this.textInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textInfo.BackColor = System.Drawing.SystemColors.Control;
            this.textInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textInfo.Location = new System.Drawing.Point(219, 10);
            this.textInfo.Multiline = true;
            this.textInfo.Name = "textInfo";
            this.textInfo.ReadOnly = true;
            this.textInfo.Size = new System.Drawing.Size(835, 82);
            this.textInfo.TabIndex = 2;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(12, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // checkAll
            // 
            this.checkAll.AutoSize = true;
            this.checkAll.Location = new System.Drawing.Point(12, 61);
            this.checkAll.Name = "checkAll";
            this.checkAll.Size = new System.Drawing.Size(74, 19);
            this.checkAll.TabIndex = 0;
            this.checkAll.Text = "All/None";
            this.checkAll.UseVisualStyleBackColor = true;
            this.checkAll.CheckedChanged += new System.EventHandler(this.checkAll_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.checkCancelAll);
            this.panel2.Controls.Add(this.buttonBrowse2);
            this.panel2.Controls.Add(this.buttonBrowse1);
            this.panel2.Controls.Add(this.buttonDone);
            this.panel2.Controls.Add(this.buttonAction);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 496);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1234, 66);
            this.panel2.TabIndex = 9;
            // 
            // checkCancelAll
            // 
            this.checkCancelAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.checkCancelAll.AutoSize = true;
            this.checkCancelAll.Font = new System.Drawing.Font("Segoe UI Semilight", 10F);
            this.checkCancelAll.Location = new System.Drawing.Point(871, 20);
            this.checkCancelAll.Name = "checkCancelAll";
            this.checkCancelAll.Size = new System.Drawing.Size(149, 23);
            this.checkCancelAll.TabIndex = 7;
            this.checkCancelAll.Text = "Cancel Remaining ...";
            this.checkCancelAll.UseVisualStyleBackColor = true;
            this.checkCancelAll.Visible = false;
            // 
            // buttonBrowse2
            // 
            this.buttonBrowse2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonBrowse2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonBrowse2.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonBrowse2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBrowse2.Font = new System.Drawing.Font("Segoe UI Semilight", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonBrowse2.Image = ((System.Drawing.Image)(resources.GetObject("buttonBrowse2.Image")));
            this.buttonBrowse2.Location = new System.Drawing.Point(92, 11);
            this.buttonBrowse2.Name = "buttonBrowse2";
            this.buttonBrowse2.Size = new System.Drawing.Size(234, 43);
            this.buttonBrowse2.TabIndex = 6;
            this.buttonBrowse2.Text = "?? in Endpoints";
            this.buttonBrowse2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonBrowse2.UseVisualStyleBackColor = false;
            this.buttonBrowse2.Visible = false;
            this.buttonBrowse2.Click += new System.EventHandler(this.buttonBrowse2_Click);
            // 
            // buttonBrowse1
            // 
            this.buttonBrowse1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonBrowse1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonBrowse1.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonBrowse1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBrowse1.Font = new System.Drawing.Font("Segoe UI Semilight", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonBrowse1.Image = ((System.Drawing.Image)(resources.GetObject("buttonBrowse1.Image")));
            this.buttonBrowse1.Location = new System.Drawing.Point(25, 11);
            this.buttonBrowse1.Name = "buttonBrowse1";
            this.buttonBrowse1.Size = new System.Drawing.Size(234, 43);
            this.buttonBrowse1.TabIndex = 5;
            this.buttonBrowse1.Text = "?";
            this.buttonBrowse1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonBrowse1.UseVisualStyleBackColor = false;
            this.buttonBrowse1.Visible = false;
            this.buttonBrowse1.Click += new System.EventHandler(this.buttonBrowse1_Click);
            // 
            // buttonDone
            // 
            this.buttonDone.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonDone.BackColor = System.Drawing.Color.LightGray;
            this.buttonDone.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDone.Font = new System.Drawing.Font("Segoe UI Semilight", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonDone.Location = new System.Drawing.Point(620, 11);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(234, 43);
            this.buttonDone.TabIndex = 4;
            this.buttonDone.Text = "Done";
            this.buttonDone.UseVisualStyleBackColor = false;
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // buttonAction
            // 
            this.buttonAction.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonAction.BackColor = System.Drawing.Color.LightGray;
            this.buttonAction.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonAction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAction.Font = new System.Drawing.Font("Segoe UI Semilight", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.buttonAction.Location = new System.Drawing.Point(362, 11);
            this.buttonAction.Name = "buttonAction";
            this.buttonAction.Size = new System.Drawing.Size(234, 43);
            this.buttonAction.TabIndex = 3;
            this.buttonAction.Text = "Mail-to";
            this.buttonAction.UseVisualStyleBackColor = false;
            this.buttonAction.Click += new System.EventHandler(this.buttonEmail_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 101);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(10, 395);
            this.panel3.TabIndex = 11;
            // 
            // listEntities
            // 
            this.listEntities.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listEntities.CheckOnClick = true;
            this.listEntities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listEntities.FormattingEnabled = true;
            this.listEntities.HorizontalScrollbar = true;
            this.listEntities.Items.AddRange(new object[] {
            "Test1",
            "Test2"});
            this.listEntities.Location = new System.Drawing.Point(10, 101);
            this.listEntities.Name = "listEntities";
            this.listEntities.Size = new System.Drawing.Size(1224, 395);
            this.listEntities.TabIndex = 12;
            this.listEntities.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listEntities_ItemCheck);
            this.listEntities.Click += new System.EventHandler(this.listEntities_Click);
            this.listEntities.DragOver += new System.Windows.Forms.DragEventHandler(this.listEntities_DragOver);
            this.listEntities.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listEntities_MouseMove);
            // 
            // gridEntities
            // 
            this.gridEntities.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridEntities.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEntities.ContextMenuStrip = this.contextMenuFindOnly;
            this.gridEntities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEntities.Location = new System.Drawing.Point(10, 101);
            this.gridEntities.Name = "gridEntities";
            this.gridEntities.RowHeadersWidth = 51;
            this.gridEntities.RowTemplate.Height = 24;
            this.gridEntities.Size = new System.Drawing.Size(1224, 395);
            this.gridEntities.TabIndex = 13;
            // 
            // contextMenuFindOnly
            // 
            this.contextMenuFindOnly.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuFindOnly.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.find2MenuItem,
            this.deselect2MenuItem});
            this.contextMenuFindOnly.Name = "contextMenuFindOnly";
            this.contextMenuFindOnly.Size = new System.Drawing.Size(216, 48);
            // 
            // find2MenuItem
            // 
            this.find2MenuItem.Name = "find2MenuItem";
            this.find2MenuItem.Size = new System.Drawing.Size(215, 22);
            this.find2MenuItem.Text = "Find ...";
            this.find2MenuItem.Click += new System.EventHandler(this.menuFind_Click);
            // 
            // deselect2MenuItem
            // 
            this.deselect2MenuItem.Name = "deselect2MenuItem";
            this.deselect2MenuItem.Size = new System.Drawing.Size(215, 22);
            this.deselect2MenuItem.Text = "Deselect all (search results)";
            this.deselect2MenuItem.Click += new System.EventHandler(this.menuDeselect_Click);
            // 
            // FormList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1234, 584);
            this.Controls.Add(this.gridEntities);
            this.Controls.Add(this.listEntities);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "FormList";
            this.Text = ".";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormList_FormClosing);
            this.Load += new System.EventHandler(this.FormList_Load);
            this.ResizeBegin += new System.EventHandler(this.FormList_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.FormList_ResizeEnd);
            this.Resize += new System.EventHandler(this.FormList_Resize);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEntities)).EndInit();
            this.contextMenuFindOnly.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
