/*
 * Collects one line of text, with an optional pair of checkboxes, in a floating dialog whose drag
 * and load handling come from the base form. A caller builds it with a prompt and optional initial
 * text, shows it, and after it closes reads TextInput and Check1/Check2. The text box is copied
 * into m_text only in the closing handler, so until the form starts to close TextInput returns the
 * constructor's value. With file-name checking on, that handler can refuse the close until the
 * entry is usable.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SoaGui {
    public class FormTextInput : FormFloatingDialog {
        public string TextInput {
            get { return m_text; }
        }

        public bool Check1 {
            get { return checkBox1.Checked; }
        }

        public bool Check2 {
            get { return checkBox2.Checked; }
        }

        /// <summary>
        /// Holds the entry. It is set from the constructor's initial text, then refreshed from the
        /// text box on every closing attempt, even a refused one, and it is never trimmed.
        /// </summary>
        protected string m_text = "";
        protected bool m_validateFileChars = false;

        private System.ComponentModel.IContainer components = null;
        protected Button buttonCancel;
        protected Button buttonOK;
        protected TextBox textIn;
        protected Label labelPrompt;
        private Label labelVal;
        private CheckBox checkBox1;
        private CheckBox checkBox2;

        public FormTextInput() {
            InitializeComponent();
            labelPrompt.Text = "";
        }

        public FormTextInput(string prompt) {
            m_text = "";
            InitializeComponent();
            labelPrompt.Text = prompt;
            // Shrinks the window to drop the checkbox area. The bottom-anchored buttons move up
            // with the window's bottom edge.
            Height = buttonOK.Location.Y;
            checkBox1.Visible = false;
            checkBox2.Visible = false;

        }

        public FormTextInput(string prompt, string initText,
                                    bool validateFileChars = false, bool showCheckBoxes = false) {
            m_text = "";
            InitializeComponent();
            labelPrompt.Text = prompt;
            m_text = initText;
            textIn.Text = m_text;
            m_validateFileChars = validateFileChars;

            if (!showCheckBoxes) {
                Height = buttonOK.Location.Y;
                checkBox1.Visible = false;
                checkBox2.Visible = false;

            }
        }

        public void Check1Label(string label) {
            checkBox1.Text = label;
        }

        public void Check2Label(string label) {
            checkBox2.Text = label;
        }

        private void buttonOK_Click(object sender, EventArgs e) { }

        /// <summary>
        /// When file-name checking is on, any close but Cancel is refused while the trimmed text is
        /// empty or holds a character invalid in file names.
        /// </summary>
        private void FormTextInput_FormClosing(object sender, FormClosingEventArgs e) {
            // Cancel skips the check because its button sets DialogResult to Cancel. The trimmed
            // value is tested, so " a.txt " passes, but the stored text keeps its spaces.
            if (m_validateFileChars && DialogResult != DialogResult.Cancel) {
                string v = textIn.Text.Trim();
                if ((string.IsNullOrEmpty(v)) || (v.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)) {
                    e.Cancel = true;
                    labelVal.Text = "Illegal characters detected";
                }
            }

            m_text = textIn.Text;
        }

        private void FormTextInput_MouseDown(object sender, MouseEventArgs e) {
            FormFloatingDialog_MouseDown(sender, e);
        }

        private void FormTextInput_MouseMove(object sender, MouseEventArgs e) {
            FormFloatingDialog_MouseMove(sender, e);
        }

        private void FormTextInput_MouseUp(object sender, MouseEventArgs e) {
            FormFloatingDialog_MouseUp(sender, e);
        }

        private void FormTextInput_Activated(object sender, EventArgs e) {
        }

        private void FormTextInput_Load(object sender, EventArgs e) {
            FormFloatingDialog_Load(sender, e);
            Icon = FsB.MasterForm.Icon;
        }

        private void FormTextInput_Shown(object sender, EventArgs e) { }

        private void buttonCancel_Click(object sender, EventArgs e) { }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. textIn accepts at most 63 characters, and OK and Cancel are the
        /// form's accept and cancel buttons, so Enter and Esc press them and set DialogResult.
        /// </summary>
        private void InitializeComponent() {
            buttonCancel = new Button();
            buttonOK = new Button();
            textIn = new TextBox();
            labelPrompt = new Label();
            labelVal = new Label();
            checkBox1 = new CheckBox();
            checkBox2 = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            //
            // buttonCancel
            //
            buttonCancel.Anchor = AnchorStyles.Bottom;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            buttonCancel.Location = new Point(270, 227);
            buttonCancel.Margin = new Padding(4, 5, 4, 5);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(94, 62);
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            //
            // buttonOK
            //
            buttonOK.Anchor = AnchorStyles.Bottom;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            buttonOK.Location = new Point(147, 227);
            buttonOK.Margin = new Padding(4, 5, 4, 5);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(94, 62);
            buttonOK.TabIndex = 3;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            //
            // textIn
            //
            textIn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textIn.BorderStyle = BorderStyle.FixedSingle;
            textIn.ImeMode = ImeMode.On;
            textIn.Location = new Point(83, 50);
            textIn.Margin = new Padding(4, 5, 4, 5);
            textIn.MaxLength = 63;
            textIn.Name = "textIn";
            textIn.Size = new Size(365, 31);
            textIn.TabIndex = 0;
            textIn.WordWrap = false;
            //
            // labelPrompt
            //
            labelPrompt.AutoSize = true;
            labelPrompt.Location = new Point(77, 20);
            labelPrompt.Margin = new Padding(4, 0, 4, 0);
            labelPrompt.Name = "labelPrompt";
            labelPrompt.Size = new Size(116, 25);
            labelPrompt.TabIndex = 6;
            labelPrompt.Text = "Enter a value:";
            //
            // labelVal
            //
            labelVal.AutoSize = true;
            labelVal.ForeColor = Color.Firebrick;
            labelVal.Location = new Point(77, 88);
            labelVal.Margin = new Padding(4, 0, 4, 0);
            labelVal.Name = "labelVal";
            labelVal.Size = new Size(32, 25);
            labelVal.TabIndex = 23;
            labelVal.Text = "    ";
            //
            // checkBox1
            //
            checkBox1.AutoSize = true;
            checkBox1.Location = new Point(83, 120);
            checkBox1.Margin = new Padding(4, 5, 4, 5);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(121, 29);
            checkBox1.TabIndex = 24;
            checkBox1.Text = "checkBox1";
            checkBox1.UseVisualStyleBackColor = true;
            //
            // checkBox2
            //
            checkBox2.AutoSize = true;
            checkBox2.Location = new Point(83, 162);
            checkBox2.Margin = new Padding(4, 5, 4, 5);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new Size(121, 29);
            checkBox2.TabIndex = 25;
            checkBox2.Text = "checkBox2";
            checkBox2.UseVisualStyleBackColor = true;
            //
            // FormTextInput
            //
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(10F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.Beige;
            CancelButton = buttonCancel;
            ClientSize = new Size(481, 327);
            ControlBox = false;
            Controls.Add(checkBox2);
            Controls.Add(checkBox1);
            Controls.Add(labelVal);
            Controls.Add(labelPrompt);
            Controls.Add(textIn);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            FormBorderStyle = FormBorderStyle.Sizable;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormTextInput";
            SizeGripStyle = SizeGripStyle.Hide;
            Activated += new EventHandler(FormTextInput_Activated);
            FormClosing += new FormClosingEventHandler(FormTextInput_FormClosing);
            Load += new EventHandler(FormTextInput_Load);
            Shown += new EventHandler(FormTextInput_Shown);
            MouseDown += new MouseEventHandler(FormTextInput_MouseDown);
            MouseMove += new MouseEventHandler(FormTextInput_MouseMove);
            MouseUp += new MouseEventHandler(FormTextInput_MouseUp);
            Controls.SetChildIndex(pictureBox1, 0);
            Controls.SetChildIndex(buttonOK, 0);
            Controls.SetChildIndex(buttonCancel, 0);
            Controls.SetChildIndex(textIn, 0);
            Controls.SetChildIndex(labelPrompt, 0);
            Controls.SetChildIndex(labelVal, 0);
            Controls.SetChildIndex(checkBox1, 0);
            Controls.SetChildIndex(checkBox2, 0);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
