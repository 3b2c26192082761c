/*
 * Puts a WPF CTG preset library view into the top extension panel of a dockable control. When
 * docked, the control uses header style with gradient and bevel. When undocked, CreateUndockWindow
 * moves it into a borderless window in fill style. SetupParameters also sets the network client's
 * reporter name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CtgGUI.Ctg;
using ElteNoWPF;
using NetClientLib;

namespace ElteNo
{
    public class CtgSetupControl : GenericUserControl
    {
        private System.ComponentModel.IContainer components;

        #region Initialization and Cleanup

        public CtgSetupControl(Form parent) : base(parent)
        {
            InitializeComponent();
            
            Control ctgSetupPresetControl = WindowManager.CreateElementHost(new CtgSetup_VM(SapsCommonResources.Translator.gettextTranslate("Ctg Preset Library"), false));
            this.TopExtensionPanel.Controls.Add(ctgSetupPresetControl);
            
            DockedEvent += Docked;
        }

        #endregion

        /// <summary>
        /// Restores the docked look that CreateUndockWindow turned off.
        /// </summary>
        private void Docked(object sender, EventArgs e)
        {
            this.DisplayStyle = DisplayStyleEnum.HeaderStyle;
            this.PaintGradient = true;
            this.PaintBevel = true;
        }
        
        public override void SetupParameters()
        {
            base.SetupParameters();
            
            NetClientManager.sGet().setReporterName("InstructorApplication");
        }

        #region Undocking

        /// <summary>
        /// Builds a borderless window owned by the owner form, as wide as the owner and half its
        /// height, starting a quarter of the way down so it sits centered vertically. For an owner
        /// at (100,50) sized 1200x800, the window is at (100,250) with size 1200x400. The control
        /// is moved into it with fill docking and a flat fill style.
        /// </summary>
        protected override Form CreateUndockWindow(bool visible)
        {
            Form parent = OwnerForm;
            Form result = new Form();

            base.SuspendLayout();
            result.SuspendLayout();

            result.Owner = parent;
            result.Visible = visible;

            this.Dock = DockStyle.Fill;

            Size parentSize = OwnerForm.Size;
            result.WindowState = FormWindowState.Normal;
            result.FormBorderStyle = FormBorderStyle.None;
            result.MinimizeBox = false;
            result.MaximizeBox = false;
            result.Name = this.Name;
            result.Location = new Point(parent.Left, parent.Top + parentSize.Height / 4);
            result.Size = new Size(parentSize.Width, parentSize.Height / 2);
            this.DisplayStyle = DisplayStyleEnum.FillStyle;
            this.PaintGradient = false;
            this.PaintBevel = false;

            result.Controls.Add(this);

            base.ResumeLayout(false);
            result.ResumeLayout(false);
            result.PerformLayout();

            return result;
        }

#endregion

        #region Dipose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GenericUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.DisplayName = "Event views";
            this.Name = "EventViewsControl";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
