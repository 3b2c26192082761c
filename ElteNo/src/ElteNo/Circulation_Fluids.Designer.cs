namespace ElteNo
{
	partial class Circulation_Fluids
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
			this.SuspendLayout();
			// 
			// topExtensionPanel
			// 
			this.topExtensionPanel.Size = new System.Drawing.Size(356, 162);
			// 
			// Circulation_Fluids
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Name = "Circulation_Fluids";
			this.Size = new System.Drawing.Size(380, 200);
			this.ResumeLayout(false);
		}
	}
}
