namespace ElteNo
{
    partial class UndockedControlForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UndockedControlForm));
            this.toolTipImproved1 = new ToolTipImproved(this.components);
            this.SuspendLayout();
            // 
            // UndockedControlForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "UndockedControlForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UndockedControlFrame_FormClosing);
            this.ResumeLayout(false);
        }

        private ToolTipImproved toolTipImproved1;
    }
}
