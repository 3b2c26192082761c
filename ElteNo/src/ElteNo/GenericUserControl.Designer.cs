namespace ElteNo
{
    partial class GenericUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericUserControl));
            this.TopToolStrip = new System.Windows.Forms.ToolStrip();
            this.HideToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.UndockToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.DockToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.controlTitle = new System.Windows.Forms.ToolStripLabel();
            this.topExtensionPanel = new System.Windows.Forms.Panel();
            this.toolTipImproved1 = new ToolTipImproved(this.components);
            this.TopToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopToolStrip
            // 
            this.TopToolStrip.AutoSize = false;
            this.TopToolStrip.BackColor = System.Drawing.Color.Transparent;
            this.TopToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TopToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HideToolStripButton,
            this.UndockToolStripButton,
            this.DockToolStripButton,
            this.controlTitle});
            this.TopToolStrip.Location = new System.Drawing.Point(12, 3);
            this.TopToolStrip.Name = "TopToolStrip";
            this.TopToolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.TopToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.TopToolStrip.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TopToolStrip.Size = new System.Drawing.Size(434, 23);
            this.TopToolStrip.TabIndex = 0;
            this.TopToolStrip.MouseClick += new System.Windows.Forms.MouseEventHandler(this.topToolStrip_MouseClick);
            this.TopToolStrip.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.toolStrip_MouseDoubleClick);
            // 
            // HideToolStripButton
            // 
            this.HideToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.HideToolStripButton.AutoSize = false;
            this.HideToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.HideToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("HideToolStripButton.Image")));
            this.HideToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HideToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.HideToolStripButton.Name = "HideToolStripButton";
            this.HideToolStripButton.Size = new System.Drawing.Size(20, 20);
            this.HideToolStripButton.Text = "toolStripButton3";
            this.HideToolStripButton.Visible = false;
            this.HideToolStripButton.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // UndockToolStripButton
            // 
            this.UndockToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.UndockToolStripButton.AutoSize = false;
            this.UndockToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.UndockToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("UndockToolStripButton.Image")));
            this.UndockToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.UndockToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UndockToolStripButton.Name = "UndockToolStripButton";
            this.UndockToolStripButton.Size = new System.Drawing.Size(20, 20);
            this.UndockToolStripButton.Text = "toolStripButton2";
            this.UndockToolStripButton.ToolTipText = "Undock";
            this.UndockToolStripButton.Visible = false;
            this.UndockToolStripButton.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // DockToolStripButton
            // 
            this.DockToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.DockToolStripButton.AutoSize = false;
            this.DockToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DockToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("DockToolStripButton.Image")));
            this.DockToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DockToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DockToolStripButton.Name = "DockToolStripButton";
            this.DockToolStripButton.Size = new System.Drawing.Size(20, 20);
            this.DockToolStripButton.Text = "toolStripButton1";
            this.DockToolStripButton.Visible = false;
            this.DockToolStripButton.Click += new System.EventHandler(this.toolStripButton1_Click_1);
            // 
            // controlTitle
            // 
            this.controlTitle.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controlTitle.ForeColor = System.Drawing.Color.Black;
            this.controlTitle.Name = "controlTitle";
            this.controlTitle.Size = new System.Drawing.Size(125, 20);
            this.controlTitle.Text = "GenericUserControl";
            // 
            // topExtensionPanel
            // 
            this.topExtensionPanel.BackColor = System.Drawing.Color.Transparent;
            this.topExtensionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topExtensionPanel.Location = new System.Drawing.Point(12, 26);
            this.topExtensionPanel.Margin = new System.Windows.Forms.Padding(0);
            this.topExtensionPanel.Name = "topExtensionPanel";
            this.topExtensionPanel.Size = new System.Drawing.Size(434, 211);
            this.topExtensionPanel.TabIndex = 1;
            // 
            // GenericUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.topExtensionPanel);
            this.Controls.Add(this.TopToolStrip);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "GenericUserControl";
            this.Padding = new System.Windows.Forms.Padding(12, 3, 12, 12);
            this.Size = new System.Drawing.Size(458, 249);
            this.BackColorChanged += new System.EventHandler(this.GenericUserControl_BackColorChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GenericUserControl_Paint);
            this.TopToolStrip.ResumeLayout(false);
            this.TopToolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolStripButton DockToolStripButton;
        private System.Windows.Forms.ToolStripButton UndockToolStripButton;
        private System.Windows.Forms.ToolStripButton HideToolStripButton;
        protected System.Windows.Forms.ToolStripLabel controlTitle;
        protected System.Windows.Forms.Panel topExtensionPanel;
        protected ToolTipImproved toolTipImproved1;
        private System.Windows.Forms.ToolStrip TopToolStrip;
    }
}
