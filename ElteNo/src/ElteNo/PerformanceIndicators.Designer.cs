namespace ElteNo
{
  partial class PerformanceIndicators
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PerformanceIndicators));
      this.ventilationsHost = new System.Windows.Forms.Integration.ElementHost();
      this.tablePanel = new System.Windows.Forms.TableLayoutPanel();
      this.roundedPanelRight = new ElteNo.RoundedPanel();
      this.roundedPanelLeft = new ElteNo.RoundedPanel();
      this.compressionHost = new System.Windows.Forms.Integration.ElementHost();
      this.resizeButton = new System.Windows.Forms.Button();
      this.topExtensionPanel.SuspendLayout();
      this.tablePanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // topExtensionPanel
      // 
      this.topExtensionPanel.Controls.Add(this.tablePanel);
      this.topExtensionPanel.Size = new System.Drawing.Size(448, 168);
      this.topExtensionPanel.TabStop = true;
      // 
      // ventilationsHost
      // 
      this.ventilationsHost.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ventilationsHost.Location = new System.Drawing.Point(0, 0);
      this.ventilationsHost.Name = "ventilationsHost";
      this.ventilationsHost.Size = new System.Drawing.Size(200, 100);
      this.ventilationsHost.TabIndex = 0;
      this.ventilationsHost.TabStop = false;
      this.ventilationsHost.Child = null;
      // 
      // tablePanel
      // 
      this.tablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tablePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tablePanel.BackgroundImage")));
      this.tablePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.tablePanel.ColumnCount = 3;
      this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 48F));
      this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 48F));
      this.tablePanel.Controls.Add(this.roundedPanelRight, 2, 0);
      this.tablePanel.Controls.Add(this.roundedPanelLeft, 0, 0);
      this.tablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tablePanel.Location = new System.Drawing.Point(0, 0);
      this.tablePanel.Name = "tablePanel";
      this.tablePanel.RowCount = 1;
      this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tablePanel.Size = new System.Drawing.Size(448, 168);
      this.tablePanel.TabIndex = 0;
      // 
      // roundedPanelRight
      // 
      this.roundedPanelRight.BackColor = System.Drawing.SystemColors.Control;
      this.roundedPanelRight.BorderColor = System.Drawing.Color.Gray;
      this.roundedPanelRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.roundedPanelRight.Curvature = 10;
      this.roundedPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.roundedPanelRight.Location = new System.Drawing.Point(227, 3);
      this.roundedPanelRight.Name = "roundedPanelRight";
      this.roundedPanelRight.Padding = new System.Windows.Forms.Padding(5);
      this.roundedPanelRight.PaintBevel = false;
      this.roundedPanelRight.Size = new System.Drawing.Size(218, 162);
      this.roundedPanelRight.TabIndex = 1;
      this.roundedPanelRight.TabStop = true;
      // 
      // roundedPanelLeft
      // 
      this.roundedPanelLeft.BackColor = System.Drawing.SystemColors.Control;
      this.roundedPanelLeft.BorderColor = System.Drawing.Color.Gray;
      this.roundedPanelLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.roundedPanelLeft.Curvature = 10;
      this.roundedPanelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.roundedPanelLeft.Location = new System.Drawing.Point(3, 3);
      this.roundedPanelLeft.Name = "roundedPanelLeft";
      this.roundedPanelLeft.Padding = new System.Windows.Forms.Padding(5);
      this.roundedPanelLeft.PaintBevel = false;
      this.roundedPanelLeft.Size = new System.Drawing.Size(218, 162);
      this.roundedPanelLeft.TabIndex = 1;
      this.roundedPanelLeft.TabStop = true;
      // 
      // compressionHost
      // 
      this.compressionHost.Dock = System.Windows.Forms.DockStyle.Fill;
      this.compressionHost.Location = new System.Drawing.Point(0, 0);
      this.compressionHost.Name = "compressionHost";
      this.compressionHost.Size = new System.Drawing.Size(200, 100);
      this.compressionHost.TabIndex = 0;
      this.compressionHost.TabStop = false;
      this.compressionHost.Child = null;
      // 
      // resizeButton
      // 
      this.resizeButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.resizeButton.Location = new System.Drawing.Point(50, 3);
      this.resizeButton.Name = "resizeButton";
      this.resizeButton.Size = new System.Drawing.Size(52, 22);
      this.resizeButton.TabIndex = 2;
      this.resizeButton.Text = ">>";
      this.resizeButton.UseVisualStyleBackColor = true;
      this.resizeButton.Click += new System.EventHandler(this.resizeButton_Click);
      // 
      // PerformanceIndicators
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.resizeButton);
      this.Name = "PerformanceIndicators";
      this.Size = new System.Drawing.Size(472, 206);
      this.Controls.SetChildIndex(this.resizeButton, 0);
      this.Controls.SetChildIndex(this.topExtensionPanel, 0);
      this.topExtensionPanel.ResumeLayout(false);
      this.tablePanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Integration.ElementHost ventilationsHost;
    private System.Windows.Forms.Integration.ElementHost compressionHost;
    protected internal System.Windows.Forms.TableLayoutPanel tablePanel;
    private RoundedPanel roundedPanelLeft;
    private RoundedPanel roundedPanelRight;
    private System.Windows.Forms.Button resizeButton;

  }
}
