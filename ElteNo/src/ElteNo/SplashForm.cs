/*
 * A borderless splash window that is hidden from the taskbar. Its magenta background is also the
 * transparency key, so magenta areas show what lies beneath. SetImage puts the image in the
 * picture box and behind the panel, then sizes the form to the image. SetProductVersion fills the
 * version label.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElteNo
{
    public class SplashForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// The label has UseMnemonic set to false, so an "&amp;" in the version text is shown as it
        /// is.
        /// </summary>
        private System.Windows.Forms.Label productVersion;

        public SplashForm()
        {
            InitializeComponent();
        }

        public void SetImage(Image img)
        {
            this.pictureBox1.Image = img;
            this.panel1.BackgroundImage = img;
            
            // The form takes the image's pixel size, so a 400×300 image gives a 400×300 window.
            this.Width = img.Width;
            this.Height = img.Height;
        }

        public void SetProductVersion(String version)
        {
            this.productVersion.Text = version;
        }

        #region Dispose & InitializeComponent

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
    
   
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.productVersion = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.productVersion);
            this.panel1.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            resources.ApplyResources(this.productVersion, "productVersion");
            this.productVersion.AutoEllipsis = true;
            this.productVersion.BackColor = System.Drawing.Color.Transparent;
            this.productVersion.Name = "productVersion";
            this.productVersion.UseMnemonic = false;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Magenta;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.TransparencyKey = System.Drawing.Color.Magenta;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
