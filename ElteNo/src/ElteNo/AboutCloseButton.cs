using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElteNo {
  public class AboutCloseButton : Button {

    // small hack. the mouse cursors dont show using two different cursors in the frames simultanously
    // only the cursor setted in the last frame shows.
    // the cursor is changed on events mouseenter and mouseleave instead.
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Cursor in effect before the mouse entered, put back on MouseLeave.
    /// </summary>
    private Cursor savedCursor;
    private Bitmap crossBitmap;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing ) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
    }

    public AboutCloseButton() : base() {
      this.InitializeComponent();
      this.MouseEnter += new EventHandler(AboutCloseButton_MouseEnter);
      this.MouseLeave += new EventHandler(AboutCloseButton_MouseLeave);
      this.createBitmap();
    }

    private void createBitmap() {
      this.crossBitmap = BitmapStore.GetBitmap("AboutCloseCross.bmp");
      // The button takes the size of the bitmap so the picture fills it exactly.
      this.Width = this.crossBitmap.Width;
      this.Height = this.crossBitmap.Height;
    }
    
    private void AboutCloseButton_MouseLeave(object sender, System.EventArgs e) {
      this.Cursor = this.savedCursor;
    }
    
    /// <summary>
    /// The cursor is swapped on enter and leave instead of set once, because only the cursor set in
    /// the last frame shows when frames use different cursors.
    /// </summary>
    private void AboutCloseButton_MouseEnter(object sender, System.EventArgs e) {
      this.savedCursor = this.Cursor;
      this.Cursor = System.Windows.Forms.Cursors.Hand;
    }
    /// <summary>
    /// Replaces the whole button painting with the cross bitmap at the top-left corner.
    /// </summary>
    protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe) {
      pe.Graphics.DrawImage(this.crossBitmap, new Point(0,0));
    }
  }
}
