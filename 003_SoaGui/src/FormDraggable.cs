/*
 * Lets a borderless form be moved with the mouse. A press records the cursor's screen position and
 * the form's location, each move while pressed places the form at its start location plus the
 * cursor's travel, and release ends the drag. The handlers are protected and attached to no
 * control here, so a derived form can hook them to any surface. The designer part adds only a
 * 36-pixel icon picture.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace SoaGui
{
    public class FormDraggable : Form
    {
        protected bool m_activated;
        protected Point m_offset = new Point(0, 0);
        protected Size m_size;
        private bool m_dragging;                     // Determine if we are in a drag action
        private Point m_dragCursorPoint;
        private Point m_dragFormPoint;
        private IContainer components;
        protected PictureBox pictureBox1;
        #region windows generated code

        public FormDraggable()
        {
            InitializeComponent();
        }

        protected void Surface_MouseDown(object sender, MouseEventArgs e)
        {
            m_dragging = true;  // dragging 
            m_dragCursorPoint = Cursor.Position;
            m_dragFormPoint = Location;
        }

        protected void Surface_MouseMove(object sender, MouseEventArgs e)
        {
            // dragging
            if (m_dragging)
            {
                // Cursor.Position is in screen coordinates, so the result does not depend on which
                // control raised the event; a cursor moving from (500,300) to (520,310) with the
                // form at (100,100) puts the form at (120,110).
                Point dif = Point.Subtract(Cursor.Position, new Size(m_dragCursorPoint));
                Location = Point.Add(m_dragFormPoint, new Size(dif));
            }
        }

        protected void Surface_MouseUp(object sender, MouseEventArgs e)
        {
            // Dragging
            m_dragging = false;
        }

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
            pictureBox1 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.Image = SoaGui.Properties.Resources.soascape_icon_36;
            pictureBox1.Location = new Point(10, 7);
            pictureBox1.Margin = new Padding(3, 4, 3, 4);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(36, 36);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 23;
            pictureBox1.TabStop = false;
            // 
            // FormDraggable
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(185, 209, 234);
            ClientSize = new Size(800, 450);
            Controls.Add(pictureBox1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FormDraggable";
            Text = "FormDraggable";
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
