/*
 * Shows a caption, a scrollable read-only message and an optional red warning line, answered by up
 * to three buttons whose DialogResult becomes the form's result. The constructor only stores its
 * arguments, and for YesNo it also moves the buttons and narrows the form. The Load handler then
 * hides or relabels buttons for the chosen Style and copies the stored strings into the controls.
 * The designer layout puts Yes on the left, No in the middle and Cancel on the right inside a
 * bottom panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SoaGui
{
    public class FormDlg : Form
    {
        private IContainer components;
        private Label labelWarning;
        private Panel panel2;
        private Button buttonRight;
        private Button buttonLeft;
        private Button buttonMiddle;
        private Panel panel1;
        private TextBox textMessage;

        /// <summary>
        /// Values start at 1, so Ok is 2 and YesNo is 3; YesNoCancel is the default for both the
        /// constructor and m_frmStyle.
        /// </summary>
        public enum Style { YesNoCancel = 1, Ok, YesNo }
        public FormDlg(string caption, string msg, string warning = "", Style frmStyle = Style.YesNoCancel)
        {
            m_caption = caption;
            m_message = msg;
            m_warning = warning;
            m_frmStyle = frmStyle;
            InitializeComponent();

            // With the designer sizes the gap is 341 - 312 = 29, so No moves to 470 - 29 = 441 and
            // Yes moves to 241. The form narrows by 100 + 29 = 129 pixels, closing the space the
            // hidden Cancel leaves. Yes takes the middle button's anchor, so both follow the same
            // position rule on resize.
            if (m_frmStyle == Style.YesNo)
            {
                int GapSize = buttonMiddle.Left - buttonLeft.Right;
                buttonMiddle.Left = buttonRight.Left - GapSize;
                buttonLeft.Left += GapSize;
                buttonLeft.Anchor = buttonMiddle.Anchor;
                Width -= buttonRight.Width + GapSize;
            }
        }

        /// <summary>
        /// Hidden keeps the designer from writing this property into generated code; it enables or
        /// disables the right-hand Cancel button, which only the YesNoCancel style leaves visible.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CancelEnabled
        {
            get { return buttonRight.Enabled; }
            set { buttonRight.Enabled = value; }
        }
        private string m_message = "";
        private string m_caption = "";
        private string m_warning = "";
        private Style m_frmStyle = Style.YesNoCancel;

        #region form fixed buttons
        private void FormDlg_Load(object sender, EventArgs e)
        {
            switch (m_frmStyle)
            {
                case Style.Ok:
                    buttonRight.Visible = false;
                    buttonLeft.Visible = false;
                    buttonMiddle.Text = "OK";
                    buttonMiddle.DialogResult = DialogResult.OK;
                    break;
                case Style.YesNo:
                    buttonRight.Visible = false;
                    buttonMiddle.Visible = true;
                    buttonMiddle.DialogResult = DialogResult.No;
                    break;
                case Style.YesNoCancel:
                    buttonMiddle.DialogResult = DialogResult.No;
                    break;
            }
            Icon = FsB.GetIcon();
            textMessage.Text = m_message;
            // Leaves no text selected and puts the caret at the start.
            textMessage.Select(0, 0);
            labelWarning.Text = m_warning;
            Text = m_caption;
        }
        #endregion

        #region windows form generated code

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
            labelWarning = new Label();
            panel2 = new Panel();
            buttonRight = new Button();
            buttonLeft = new Button();
            buttonMiddle = new Button();
            panel1 = new Panel();
            textMessage = new TextBox();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // labelWarning
            // 
            labelWarning.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelWarning.AutoSize = true;
            labelWarning.Font = new Font("Calibri", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelWarning.ForeColor = Color.Firebrick;
            labelWarning.Location = new Point(20, 14);
            labelWarning.Name = "labelWarning";
            labelWarning.Size = new Size(0, 18);
            labelWarning.TabIndex = 9;
            // 
            // panel2
            // 
            panel2.Controls.Add(buttonRight);
            panel2.Controls.Add(buttonLeft);
            panel2.Controls.Add(labelWarning);
            panel2.Controls.Add(buttonMiddle);
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new Point(0, 486);
            panel2.Name = "panel2";
            panel2.Size = new Size(782, 129);
            panel2.TabIndex = 10;
            // 
            // buttonRight
            // 
            buttonRight.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonRight.DialogResult = DialogResult.Cancel;
            buttonRight.Location = new Point(470, 49);
            buttonRight.Name = "buttonRight";
            buttonRight.Size = new Size(100, 55);
            buttonRight.TabIndex = 11;
            buttonRight.Text = "Cancel";
            buttonRight.UseVisualStyleBackColor = true;
            // 
            // buttonLeft
            // 
            buttonLeft.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonLeft.DialogResult = DialogResult.Yes;
            buttonLeft.Location = new Point(212, 49);
            buttonLeft.Name = "buttonLeft";
            buttonLeft.Size = new Size(100, 55);
            buttonLeft.TabIndex = 10;
            buttonLeft.Text = "Yes";
            buttonLeft.UseVisualStyleBackColor = true;
            // 
            // buttonMiddle
            // 
            buttonMiddle.Anchor = AnchorStyles.Bottom;
            buttonMiddle.DialogResult = DialogResult.No;
            buttonMiddle.Location = new Point(341, 49);
            buttonMiddle.Name = "buttonMiddle";
            buttonMiddle.Size = new Size(100, 55);
            buttonMiddle.TabIndex = 9;
            buttonMiddle.Text = "No";
            buttonMiddle.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            panel1.Controls.Add(textMessage);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(782, 486);
            panel1.TabIndex = 11;
            // 
            // textMessage
            // 
            textMessage.Dock = DockStyle.Fill;
            textMessage.Location = new Point(0, 0);
            textMessage.Multiline = true;
            textMessage.Name = "textMessage";
            textMessage.ReadOnly = true;
            textMessage.ScrollBars = ScrollBars.Vertical;
            textMessage.Size = new Size(782, 486);
            textMessage.TabIndex = 1;
            // 
            // FormDlg
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(782, 615);
            Controls.Add(panel1);
            Controls.Add(panel2);
            Name = "FormDlg";
            Text = "FormDlg";
            Load += FormDlg_Load;
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
