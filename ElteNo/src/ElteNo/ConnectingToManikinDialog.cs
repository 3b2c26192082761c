/*
 * Borderless wait form without a control box, size grip or taskbar entry, owned by the shared main
 * form, whose single label text callers can change through Message.
 */
using System.Windows.Forms;
using ObsaVex;

namespace ElteNo
{
    // Dialog used to indicate a connection to manikin
    public class ConnectingToManikinDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel backPanel;
        private Label pleaseWaitLabel;

        public ConnectingToManikinDialog()
        {            
            InitializeComponent();
            // An owned form stays in front of its owner and is minimized and closed along with it.
            Owner = ObsaVex.Util.MainForm;
            // Overrides the designer color with the shared style color.
            backPanel.BackColor = CommonStyles.SAPSBlack;
        }

        /// <summary>
        /// Reads and writes the wait label text directly.
        /// </summary>
        public string Message
        {
            get
            {
                return pleaseWaitLabel.Text;
            }
            set
            {
                pleaseWaitLabel.Text = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, sizes and positions of the panel, label and form come from the resource file
        /// through ApplyResources, so layout changes belong there.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectingToManikinDialog));
            this.backPanel = new System.Windows.Forms.Panel();
            this.pleaseWaitLabel = new System.Windows.Forms.Label();
            this.backPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backPanel
            // 
            this.backPanel.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.backPanel.Controls.Add(this.pleaseWaitLabel);
            resources.ApplyResources(this.backPanel, "backPanel");
            this.backPanel.Name = "backPanel";
            // 
            // pleaseWaitLabel
            // 
            this.pleaseWaitLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pleaseWaitLabel, "pleaseWaitLabel");
            this.pleaseWaitLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.pleaseWaitLabel.Name = "pleaseWaitLabel";
            // 
            // ConnectingToManikinDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.ControlBox = false;
            this.Controls.Add(this.backPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectingToManikinDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.backPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
