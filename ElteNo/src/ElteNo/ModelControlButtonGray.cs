/*
 * Wraps a single gray gradient button in a user control. InitializeComponent creates the button
 * and applies its layout and text from the control's resources, then the constructor passes the
 * control to the base class's GenericEventRegister.
 */
using System.Windows.Forms;

namespace ElteNo
{
    public class ModelControlButtonGray : Lleap.Ui.Base.Bases.UserControls.LleapBaseWinFormsUserControl
    {
        #region Private Members

        private System.ComponentModel.IContainer components = null;
        private btnGradientGray theButton;
        #endregion

        #region Public Methods

        public ModelControlButtonGray()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so theButton is already a child control when
            // registration happens.
            GenericEventRegister(this);
        }
        #endregion

        #region UserControls Overrides
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelControlButtonGray));
            this.theButton = new btnGradientGray();
            this.SuspendLayout();
            // 
            // theButton
            // 
            this.theButton.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.theButton, "theButton");
            this.theButton.ButtonWidth = 0;
            this.theButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.theButton.MinimumSize = new System.Drawing.Size(50, 22);
            this.theButton.Name = "theButton";
            this.theButton.UseCompatibleTextRendering = true;
            this.theButton.UseVisualStyleBackColor = true;
            // 
            // ModelControlButtonGray
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theButton);
            this.Name = "ModelControlButtonGray";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
