/*
 * Shows a borderless about window with a name label and a version label placed side by side and
 * centered as a pair, a logo painted near the top, a horizontally scrolling message and a close
 * button. The constructor fills the scroller from a resource format string and starts it. Closing
 * the form by any path stops the scroller through the FormClosing handler. Setting the name or
 * version later re-centers the labels, because their widths change with the text.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace ElteNo
{
    using Microsoft.Win32;
    using System.Windows.Forms;
    public class AboutDialog : Form
    {
        /// <summary>
        /// Stays null because InitializeComponent never creates a container, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private AboutCloseButton closeButton;
        private System.Windows.Forms.Label labelApplicationName;
        private System.Windows.Forms.Label labelVersion;
        public HorizontalScroller horizontalScroll;
        private Bitmap logo;

        #region Form stuff
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            labelApplicationName = new System.Windows.Forms.Label();
            labelVersion = new System.Windows.Forms.Label();
            closeButton = new AboutCloseButton();
            horizontalScroll = new ElteNo.HorizontalScroller();
            this.SuspendLayout();
            // 
            // labelApplicationName
            // 
            resources.ApplyResources(labelApplicationName, "labelApplicationName");
            labelApplicationName.ForeColor = Color.White;
            labelApplicationName.Name = "labelApplicationName";
            // 
            // labelVersion
            // 
            resources.ApplyResources(labelVersion, "labelVersion");
            labelVersion.ForeColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(1)))));
            labelVersion.Name = "labelVersion";
            // 
            // closeButton
            // 
            resources.ApplyResources(closeButton, "closeButton");
            closeButton.Name = "closeButton";
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += new System.EventHandler(closeButton1_Click);
            // 
            // horizontalScroll
            // 
            resources.ApplyResources(horizontalScroll, "horizontalScroll");
            horizontalScroll.BackColor = Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            horizontalScroll.FrameColor = Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            horizontalScroll.MessageText = "";
            horizontalScroll.Name = "horizontalScroll";
            horizontalScroll.ScrollBackgroundColor = Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            horizontalScroll.ScrollFont = new Font("Tahoma", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            horizontalScroll.ScrollingEnabled = true;
            horizontalScroll.ScrollLineSpacing = 0.9F;
            horizontalScroll.ScrollMargins = 15F;
            horizontalScroll.ScrollTextColor = Color.White;
            horizontalScroll.VerticalMargin = 15F;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Controls.Add(labelVersion);
            this.Controls.Add(labelApplicationName);
            this.Controls.Add(closeButton);
            this.Controls.Add(horizontalScroll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AboutDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Creates a new instance of the AboutDialog class with the specified 
        /// name, version string and machine id.
        /// </summary>
        /// <param name="name">The name shown at the top.</param>
        /// <param name="version">The version shown after the name.</param>
        /// <param name="machineID">the machine ID, shown in the scrolling list</param>
        public AboutDialog(string name, string version, string machineID, string licenseInformation, DateTime buildDate)
        {
            this.InitializeComponent();
            string s = Properties.Resources.AboutDialogText;
            // Placeholders {0}, {1} and {2} in the resource text receive the build date, the
            // machine id and the license text in that order.
            horizontalScroll.MessageText = string.Format(s, buildDate, machineID, licenseInformation);
            horizontalScroll.start();

            this.labelApplicationName.Text = name;
            this.labelVersion.Text = version;
            this.positionLabels();

            // Loaded after InitializeComponent, and OnPaint needs it set before the first paint.
            logo = BitmapStore.GetBitmap("AboutLogo.bmp");
        }

        /// <summary>
        /// Places Version eg. "2.5" to the right of Application name eg. "SAM". 
        /// The two labels are also centered as a whole
        /// </summary>
        private void positionLabels()
        {
            // Centers the pair as one block. With a form width of 400, a name width of 120 and a
            // version width of 60, the name starts at (400 - 180) / 2 = 110 and the version starts
            // at 230, the name's right edge.
            int totalWidth = labelApplicationName.Width + labelVersion.Width;
            int newPos = System.Convert.ToInt32((Width - totalWidth) / 2);
            labelApplicationName.Left = newPos;
            labelVersion.Left = labelApplicationName.Right;
        }
        
        /// <summary>Sets the application name.</summary>
        /// <param name="name">The new application name.</param>
        public void setApplicationName(string name)
        {
            labelApplicationName.Text = name;
            this.positionLabels();
        }

        /// <summary>Sets the application version.</summary>
        /// <param name="version">The new version number.</param>
        public void setApplicationVersion(string version)
        {
            labelVersion.Text = version;
            this.positionLabels();
        }

        /// <summary>Stops the scroller when the window is closed.</summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            horizontalScroll.stop();
        }

        /// <summary>Closes the AboutDialog when the closeButton is clicked.</summary>
        private void closeButton1_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Centers the logo horizontally and keeps it 20 pixels below the top edge.
            e.Graphics.DrawImage(logo, new Point(this.Width / 2 - logo.Width / 2, 20));
        }
        
        
    }
}
