namespace SoaGui
{
    partial class FormHints
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkDoNotOpen = new System.Windows.Forms.CheckBox();
            this.labelText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pictureBox1.Image = global::SoaGui.Properties.Resources.hint_32;
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.pictureBox1.Size = new System.Drawing.Size(34, 40);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonCancel.Location = new System.Drawing.Point(427, 292);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(76, 42);
            this.buttonCancel.TabIndex = 75;
            this.buttonCancel.Text = "Close";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // checkDoNotOpen
            // 
            this.checkDoNotOpen.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkDoNotOpen.AutoSize = true;
            this.checkDoNotOpen.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkDoNotOpen.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkDoNotOpen.Location = new System.Drawing.Point(17, 296);
            this.checkDoNotOpen.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkDoNotOpen.Name = "checkDoNotOpen";
            this.checkDoNotOpen.Size = new System.Drawing.Size(202, 27);
            this.checkDoNotOpen.TabIndex = 77;
            this.checkDoNotOpen.Text = "Do not (re)open Hints";
            this.checkDoNotOpen.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkDoNotOpen.UseVisualStyleBackColor = true;
            this.checkDoNotOpen.CheckedChanged += new System.EventHandler(this.checkDoNotOpen_CheckedChanged);
            // 
            // labelText
            // 
            this.labelText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelText.BackColor = System.Drawing.Color.Transparent;
            this.labelText.Location = new System.Drawing.Point(13, 70);
            this.labelText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(490, 198);
            this.labelText.TabIndex = 79;
            this.labelText.Text = "...";
            this.labelText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormHints_MouseDown);
            this.labelText.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormHints_MouseMove);
            this.labelText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormHints_MouseUp);
            // 
            // FormHints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(220, 255, 255);
            this.ClientSize = new System.Drawing.Size(520, 348);
            this.ControlBox = false;
            this.Controls.Add(this.checkDoNotOpen);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormHints";
            this.ShowIcon = false;
            this.Activated += new System.EventHandler(this.FormHints_Activated);
            this.Deactivate += new System.EventHandler(this.FormHints_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormHints_FormClosing);
            this.Load += new System.EventHandler(this.FormHints_Load);
            this.Shown += new System.EventHandler(this.FormHints_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormHints_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormHints_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormHints_MouseUp);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.labelText, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.checkDoNotOpen, 0);
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox checkDoNotOpen;
        private System.Windows.Forms.Label labelText;
    }
}
