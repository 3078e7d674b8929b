using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SoaGui {
  public class DraggableDataGridView : DataGridView {

    public DraggableDataGridView() : base() {
      InitializeComponent();
    }

    /// <summary>
    /// A left press with no modifier keys on an already selected row arms a drag and skips the base
    /// handler. Skipping it keeps the grid from collapsing a multi-row selection to the clicked
    /// row.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e) {
      if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && (Control.ModifierKeys == Keys.None) && (this.SelectedRows.Count > 0)) {
        DataGridView.HitTestInfo hit = this.HitTest(e.X, e.Y);
        if (hit.RowIndex >= 0 && this.SelectedRows.Contains(this.Rows[hit.RowIndex])) {
          // Remember the point where the mouse down occurred. 
          // The DragSize indicates the size that the mouse can move 
          // before a drag event should be started.                
          Size dragSize = SystemInformation.DragSize;

          // Create a rectangle using the DragSize, with the mouse 
          // position being at the center of the rectangle.
          dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
          return;
        }
      }
      // Reset the rectangle if the mouse is not over a selected row.
      dragBoxFromMouseDown = Rectangle.Empty;
      base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e) {
      base.OnMouseUp(e);
    }

    /// <summary>
    /// The drag starts only after the pointer leaves the system drag box, so small jitters still
    /// count as clicks. The selected row collection is handed over as the drag data.
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e) {
      // If the mouse moves outside the rectangle, start the drag.
      if ((e.Button & MouseButtons.Left) == MouseButtons.Left) {
        if (dragBoxFromMouseDown != Rectangle.Empty &&
            !dragBoxFromMouseDown.Contains(e.Location)) {

          this.DoDragDrop(this.SelectedRows, DragDropEffects.Move);
        }
      }
      base.OnMouseMove(e);
    }

    protected override void OnPaint(PaintEventArgs pe) {
      base.OnPaint(pe);
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      components = new Container();
    }

    private Rectangle dragBoxFromMouseDown;

    private IContainer components;

   }
}
