namespace SoaGui
{
  partial class FormConnectorSelectDlg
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConnectorSelectDlg));
      this.panel1 = new System.Windows.Forms.Panel();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.radioConsumingRel = new System.Windows.Forms.RadioButton();
      this.radioConsumedSrv = new System.Windows.Forms.RadioButton();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.checkHideExtApps = new System.Windows.Forms.CheckBox();
      this.checkHideGenerics = new System.Windows.Forms.CheckBox();
      this.checkHideExtBUs = new System.Windows.Forms.CheckBox();
      this.checkNoShowComp = new System.Windows.Forms.CheckBox();
      this.radioCompositesOrApps = new System.Windows.Forms.RadioButton();
      this.radioCompositesHierarchyOnly = new System.Windows.Forms.RadioButton();
      this.radioCompositeOnly = new System.Windows.Forms.RadioButton();
      this.checkShowEndpoints = new System.Windows.Forms.CheckBox();
      this.checkIncludeComposites = new System.Windows.Forms.CheckBox();
      this.checkShowApis = new System.Windows.Forms.CheckBox();
      this.checkShowNonAPI = new System.Windows.Forms.CheckBox();
      this.checkConsumersAsComp = new System.Windows.Forms.CheckBox();
      this.panel2 = new System.Windows.Forms.Panel();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonOK = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.panel1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panel1.BackColor = System.Drawing.SystemColors.Control;
      this.panel1.Controls.Add(this.groupBox2);
      this.panel1.Controls.Add(this.groupBox1);
      this.panel1.Controls.Add(this.checkNoShowComp);
      this.panel1.Controls.Add(this.radioCompositesOrApps);
      this.panel1.Controls.Add(this.radioCompositesHierarchyOnly);
      this.panel1.Controls.Add(this.radioCompositeOnly);
      this.panel1.Controls.Add(this.checkShowEndpoints);
      this.panel1.Controls.Add(this.checkIncludeComposites);
      this.panel1.Controls.Add(this.checkShowApis);
      this.panel1.Controls.Add(this.checkShowNonAPI);
      this.panel1.Controls.Add(this.checkConsumersAsComp);
      this.panel1.Location = new System.Drawing.Point(6, 61);
      this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(823, 631);
      this.panel1.TabIndex = 0;
      this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormTextInput_MouseDown);
      this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormTextInput_MouseMove);
      this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormTextInput_MouseUp);
      // 
      // groupBox2
      // 
      this.groupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage")));
      this.groupBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.groupBox2.Controls.Add(this.radioConsumingRel);
      this.groupBox2.Controls.Add(this.radioConsumedSrv);
      this.groupBox2.Location = new System.Drawing.Point(25, 492);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(772, 110);
      this.groupBox2.TabIndex = 45;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "         Choice for the referred entity under the consuming relation";
      // 
      // radioConsumingRel
      // 
      this.radioConsumingRel.AutoSize = true;
      this.radioConsumingRel.Location = new System.Drawing.Point(17, 75);
      this.radioConsumingRel.Name = "radioConsumingRel";
      this.radioConsumingRel.Size = new System.Drawing.Size(588, 29);
      this.radioConsumingRel.TabIndex = 1;
      this.radioConsumingRel.Text = "Consuming Relation itself (this enables you  to delete the relationship)";
      this.radioConsumingRel.UseVisualStyleBackColor = true;
      // 
      // radioConsumedSrv
      // 
      this.radioConsumedSrv.AutoSize = true;
      this.radioConsumedSrv.Checked = true;
      this.radioConsumedSrv.Location = new System.Drawing.Point(17, 39);
      this.radioConsumedSrv.Name = "radioConsumedSrv";
      this.radioConsumedSrv.Size = new System.Drawing.Size(183, 29);
      this.radioConsumedSrv.TabIndex = 0;
      this.radioConsumedSrv.TabStop = true;
      this.radioConsumedSrv.Text = "Consumed API";
      this.radioConsumedSrv.UseVisualStyleBackColor = true;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.checkHideExtApps);
      this.groupBox1.Controls.Add(this.checkHideGenerics);
      this.groupBox1.Controls.Add(this.checkHideExtBUs);
      this.groupBox1.Location = new System.Drawing.Point(442, 30);
      this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
      this.groupBox1.Size = new System.Drawing.Size(302, 141);
      this.groupBox1.TabIndex = 44;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Hide";
      // 
      // checkHideExtApps
      // 
      this.checkHideExtApps.AutoSize = true;
      this.checkHideExtApps.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
      this.checkHideExtApps.Font = new System.Drawing.Font("Calibri", 9F);
      this.checkHideExtApps.ForeColor = System.Drawing.SystemColors.ControlText;
      this.checkHideExtApps.Location = new System.Drawing.Point(30, 104);
      this.checkHideExtApps.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
      this.checkHideExtApps.Name = "checkHideExtApps";
      this.checkHideExtApps.Size = new System.Drawing.Size(224, 26);
      this.checkHideExtApps.TabIndex = 37;
      this.checkHideExtApps.Text = "External API Providers";
      this.checkHideExtApps.UseVisualStyleBackColor = true;
      // 
      // checkHideGenerics
      // 
      this.checkHideGenerics.AutoSize = true;
      this.checkHideGenerics.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
      this.checkHideGenerics.Font = new System.Drawing.Font("Calibri", 9F);
      this.checkHideGenerics.ForeColor = System.Drawing.SystemColors.ControlText;
      this.checkHideGenerics.Location = new System.Drawing.Point(30, 35);
      this.checkHideGenerics.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
      this.checkHideGenerics.Name = "checkHideGenerics";
      this.checkHideGenerics.Size = new System.Drawing.Size(163, 26);
      this.checkHideGenerics.TabIndex = 36;
      this.checkHideGenerics.Text = "Generic Elements";
      this.checkHideGenerics.UseVisualStyleBackColor = true;
      // 
      // checkHideExtBUs
      // 
      this.checkHideExtBUs.AutoSize = true;
      this.checkHideExtBUs.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
      this.checkHideExtBUs.Font = new System.Drawing.Font("Calibri", 9F);
      this.checkHideExtBUs.ForeColor = System.Drawing.SystemColors.ControlText;
      this.checkHideExtBUs.Location = new System.Drawing.Point(30, 69);
      this.checkHideExtBUs.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
      this.checkHideExtBUs.Name = "checkHideExtBUs";
      this.checkHideExtBUs.Size = new System.Drawing.Size(204, 26);
      this.checkHideExtBUs.TabIndex = 35;
      this.checkHideExtBUs.Text = "External Business Units";
      this.checkHideExtBUs.UseVisualStyleBackColor = true;
      // 
      // checkNoShowComp
      // 
      this.checkNoShowComp.AutoSize = true;
      this.checkNoShowComp.Checked = true;
      this.checkNoShowComp.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkNoShowComp.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
      this.checkNoShowComp.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.checkNoShowComp.ForeColor = System.Drawing.SystemColors.ControlText;
      this.checkNoShowComp.Location = new System.Drawing.Point(25, 199);
      this.checkNoShowComp.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
      this.checkNoShowComp.Name = "checkNoShowComp";
      this.checkNoShowComp.Size = new System.Drawing.Size(489, 29);
      this.checkNoShowComp.TabIndex = 43;
      this.checkNoShowComp.Text = "Do not show Components that have no Interconnections";
      this.checkNoShowComp.UseVisualStyleBackColor = true;
      // 
      // radioCompositesOrApps
      // 
      this.radioCompositesOrApps.AutoSize = true;
      this.radioCompositesOrApps.Enabled = false;
      this.radioCompositesOrApps.Font = new System.Drawing.Font("Calibri", 9F);
      this.radioCompositesOrApps.ForeColor = System.Drawing.SystemColors.ControlText;
      this.radioCompositesOrApps.Location = new System.Drawing.Point(42, 324);
      this.radioCompositesOrApps.Margin = new System.Windows.Forms.Padding(4);
      this.radioCompositesOrApps.Name = "radioCompositesOrApps";
      this.radioCompositesOrApps.Size = new System.Drawing.Size(234, 26);
      this.radioCompositesOrApps.TabIndex = 42;
      this.radioCompositesOrApps.TabStop = true;
      this.radioCompositesOrApps.Text = "Composites or Applications";
      this.radioCompositesOrApps.UseVisualStyleBackColor = true;
      // 
      // radioCompositesHierarchyOnly
      // 
      this.radioCompositesHierarchyOnly.AutoSize = true;
      this.radioCompositesHierarchyOnly.Checked = true;
      this.radioCompositesHierarchyOnly.Enabled = false;
      this.radioCompositesHierarchyOnly.Font = new System.Drawing.Font("Calibri", 9F);
      this.radioCompositesHierarchyOnly.ForeColor = System.Drawing.SystemColors.ControlText;
      this.radioCompositesHierarchyOnly.Location = new System.Drawing.Point(42, 361);
      this.radioCompositesHierarchyOnly.Margin = new System.Windows.Forms.Padding(4);
      this.radioCompositesHierarchyOnly.Name = "radioCompositesHierarchyOnly";
      this.radioCompositesHierarchyOnly.Size = new System.Drawing.Size(345, 26);
      this.radioCompositesHierarchyOnly.TabIndex = 41;
      this.radioCompositesHierarchyOnly.TabStop = true;
      this.radioCompositesHierarchyOnly.Text = "Composites only as Application Containers";
      this.radioCompositesHierarchyOnly.UseVisualStyleBackColor = true;
      // 
      // radioCompositeOnly
      // 
      this.radioCompositeOnly.AutoSize = true;
      this.radioCompositeOnly.Enabled = false;
      this.radioCompositeOnly.Font = new System.Drawing.Font("Calibri", 9F);
      this.radioCompositeOnly.ForeColor = System.Drawing.SystemColors.ControlText;
      this.radioCompositeOnly.Location = new System.Drawing.Point(42, 286);
      this.radioCompositeOnly.Margin = new System.Windows.Forms.Padding(4);
      this.radioCompositeOnly.Name = "radioCompositeOnly";
      this.radioCompositeOnly.Size = new System.Drawing.Size(284, 26);
      this.radioCompositeOnly.TabIndex = 40;
      this.radioCompositeOnly.Text = "Composites Only (no Applications)";
      this.radioCompositeOnly.UseVisualStyleBackColor = true;
      // 
      // checkShowEndpoints
      // 
      this.checkShowEndpoints.AutoSize = true;
      this.checkShowEndpoints.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
      this.checkShowEndpoints.Font = new System.Drawing.Font("Calibri", 9F);
      this.checkShowEndpoints.ForeColor = System.Drawing.SystemColors.ControlText;
      this.checkShowEndpoints.Location = new System.Drawing.Point(52, 108);
      this.checkShowEndpoints.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
      this.checkShowEndpoints.Name = "checkShowEndpoints";
      this.checkShowEndpoints.Size = new System.Drawing.Size(226, 26);
      this.checkShowEndpoints.TabIndex = 39;
      this.checkShowEndpoints.Text = "Show Mediated Endpoints";
      this.checkShowEndpoints.UseVisualStyleBackColor = true;
      // 
      // checkIncludeComposites
      // 
      this.checkIncludeComposites.AutoSize = true;
      this.checkIncludeComposites.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
      this.checkIncludeComposites.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.checkIncludeComposites.ForeColor = System.Drawing.SystemColors.ControlText;
      this.checkIncludeComposites.Location = new System.Drawing.Point(25, 246);
      this.checkIncludeComposites.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
      this.checkIncludeComposites.Name = "checkIncludeComposites";
      this.checkIncludeComposites.Size = new System.Drawing.Size(366, 29);
      this.checkIncludeComposites.TabIndex = 38;
      this.checkIncludeComposites.Text = "Show Composites in the Assets Hierarchy";
      this.checkIncludeComposites.UseVisualStyleBackColor = true;
      this.checkIncludeComposites.CheckedChanged += new System.EventHandler(this.checkIncludeComposites_CheckedChanged);
      // 
      // checkShowApis
      // 
      this.checkShowApis.AutoSize = true;
      this.checkShowApis.Checked = true;
      this.checkShowApis.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkShowApis.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
      this.checkShowApis.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.checkShowApis.ForeColor = System.Drawing.SystemColors.ControlText;
      this.checkShowApis.Location = new System.Drawing.Point(25, 72);
      this.checkShowApis.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
      this.checkShowApis.Name = "checkShowApis";
      this.checkShowApis.Size = new System.Drawing.Size(250, 29);
      this.checkShowApis.TabIndex = 37;
      this.checkShowApis.Text = "Show API Interconnections";
      this.checkShowApis.UseVisualStyleBackColor = true;
      this.checkShowApis.CheckedChanged += new System.EventHandler(this.checkShowApis_CheckedChanged);
      // 
      // checkShowNonAPI
      // 
      this.checkShowNonAPI.AutoSize = true;
      this.checkShowNonAPI.Checked = true;
      this.checkShowNonAPI.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkShowNonAPI.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
      this.checkShowNonAPI.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.checkShowNonAPI.ForeColor = System.Drawing.SystemColors.ControlText;
      this.checkShowNonAPI.Location = new System.Drawing.Point(25, 26);
      this.checkShowNonAPI.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
      this.checkShowNonAPI.Name = "checkShowNonAPI";
      this.checkShowNonAPI.Size = new System.Drawing.Size(288, 29);
      this.checkShowNonAPI.TabIndex = 36;
      this.checkShowNonAPI.Text = "Show non-API Interconnections";
      this.checkShowNonAPI.UseVisualStyleBackColor = true;
      this.checkShowNonAPI.CheckedChanged += new System.EventHandler(this.checkShowNonAPI_CheckedChanged);
      // 
      // checkConsumersAsComp
      // 
      this.checkConsumersAsComp.AutoSize = true;
      this.checkConsumersAsComp.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
      this.checkConsumersAsComp.Enabled = false;
      this.checkConsumersAsComp.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
      this.checkConsumersAsComp.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.checkConsumersAsComp.ForeColor = System.Drawing.SystemColors.ControlText;
      this.checkConsumersAsComp.Location = new System.Drawing.Point(25, 429);
      this.checkConsumersAsComp.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
      this.checkConsumersAsComp.Name = "checkConsumersAsComp";
      this.checkConsumersAsComp.Size = new System.Drawing.Size(691, 54);
      this.checkConsumersAsComp.TabIndex = 33;
      this.checkConsumersAsComp.Text = "Show Attached / Consuming Composites (if defined, otherwise show Applications)\r\n \r\n";
      this.checkConsumersAsComp.UseVisualStyleBackColor = true;
      // 
      // panel2
      // 
      this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panel2.BackColor = System.Drawing.SystemColors.Control;
      this.panel2.Controls.Add(this.buttonCancel);
      this.panel2.Controls.Add(this.buttonOK);
      this.panel2.Location = new System.Drawing.Point(6, 692);
      this.panel2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(823, 138);
      this.panel2.TabIndex = 18;
      this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormTextInput_MouseDown);
      this.panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormTextInput_MouseMove);
      this.panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormTextInput_MouseUp);
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.buttonCancel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.buttonCancel.Location = new System.Drawing.Point(407, 31);
      this.buttonCancel.Margin = new System.Windows.Forms.Padding(5, 11, 5, 11);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(128, 82);
      this.buttonCancel.TabIndex = 5;
      this.buttonCancel.Text = "CANCEL";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // buttonOK
      // 
      this.buttonOK.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonOK.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.buttonOK.Location = new System.Drawing.Point(257, 31);
      this.buttonOK.Margin = new System.Windows.Forms.Padding(5, 11, 5, 11);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(128, 82);
      this.buttonOK.TabIndex = 4;
      this.buttonOK.Text = "Done";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
      this.label1.ForeColor = System.Drawing.Color.White;
      this.label1.Location = new System.Drawing.Point(84, 18);
      this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(454, 28);
      this.label1.TabIndex = 23;
      this.label1.Text = "Select Options for Displaying Interconnections";
      this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormTextInput_MouseDown);
      this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormTextInput_MouseMove);
      this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormTextInput_MouseUp);
      // 
      // FormConnectorSelectDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(836, 835);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
      this.Name = "FormConnectorSelectDlg";
      this.Text = "FormConnectorSelectDlg";
      this.Load += new System.EventHandler(this.FormConnectorSelectDlg_Load);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormTextInput_MouseDown);
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormTextInput_MouseMove);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormTextInput_MouseUp);
      this.Controls.SetChildIndex(this.pictureBox1, 0);
      this.Controls.SetChildIndex(this.panel1, 0);
      this.Controls.SetChildIndex(this.panel2, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.CheckBox checkConsumersAsComp;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.CheckBox checkIncludeComposites;
    private System.Windows.Forms.CheckBox checkShowApis;
    private System.Windows.Forms.CheckBox checkShowNonAPI;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.CheckBox checkShowEndpoints;
    private System.Windows.Forms.RadioButton radioCompositesOrApps;
    private System.Windows.Forms.RadioButton radioCompositesHierarchyOnly;
    private System.Windows.Forms.RadioButton radioCompositeOnly;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox checkHideExtApps;
    private System.Windows.Forms.CheckBox checkHideGenerics;
    private System.Windows.Forms.CheckBox checkHideExtBUs;
    private System.Windows.Forms.CheckBox checkNoShowComp;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.RadioButton radioConsumingRel;
    private System.Windows.Forms.RadioButton radioConsumedSrv;
  }
}
