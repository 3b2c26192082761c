namespace ElteNo {
  partial class CommonActionsList {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonActionsList));
      this.Event123Btn = new System.Windows.Forms.Button();
      this.ABCbtn = new System.Windows.Forms.Button();
      this.UserBtn = new System.Windows.Forms.Button();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.backgroundPanel = new System.Windows.Forms.Panel();
      this.CategoryControlsPanel = new System.Windows.Forms.Panel();
      this.topExtensionPanel.SuspendLayout();
      this.backgroundPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // topExtensionPanel
      // 
      this.topExtensionPanel.Controls.Add(this.backgroundPanel);
      this.topExtensionPanel.Controls.Add(this.ABCbtn);
      this.topExtensionPanel.Controls.Add(this.UserBtn);
      this.topExtensionPanel.Controls.Add(this.Event123Btn);
      resources.ApplyResources(this.topExtensionPanel, "topExtensionPanel");
      // 
      // Event123Btn
      // 
      resources.ApplyResources(this.Event123Btn, "Event123Btn");
      this.Event123Btn.Name = "Event123Btn";
      this.toolTip1.SetToolTip(this.Event123Btn, resources.GetString("Event123Btn.ToolTip"));
      this.Event123Btn.UseCompatibleTextRendering = true;
      this.Event123Btn.UseVisualStyleBackColor = true;
      this.Event123Btn.Click += new System.EventHandler(this.Event123Btn_Click);
      // 
      // ABCbtn
      // 
      resources.ApplyResources(this.ABCbtn, "ABCbtn");
      this.ABCbtn.Name = "ABCbtn";
      this.toolTip1.SetToolTip(this.ABCbtn, resources.GetString("ABCbtn.ToolTip"));
      this.ABCbtn.UseCompatibleTextRendering = true;
      this.ABCbtn.UseVisualStyleBackColor = true;
      this.ABCbtn.Click += new System.EventHandler(this.ABCbtn_Click);
      // 
      // UserBtn
      // 
      resources.ApplyResources(this.UserBtn, "UserBtn");
      this.UserBtn.Name = "UserBtn";
      this.toolTip1.SetToolTip(this.UserBtn, resources.GetString("UserBtn.ToolTip"));
      this.UserBtn.UseCompatibleTextRendering = true;
      this.UserBtn.UseVisualStyleBackColor = true;
      this.UserBtn.Click += new System.EventHandler(this.UserBtn_Click);
      // 
      // backgroundPanel
      // 
      resources.ApplyResources(this.backgroundPanel, "backgroundPanel");
      this.backgroundPanel.BackColor = System.Drawing.Color.White;
      this.backgroundPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.backgroundPanel.Controls.Add(this.CategoryControlsPanel);
      this.backgroundPanel.ForeColor = System.Drawing.Color.FromArgb(112, 112, 112);
      this.backgroundPanel.Name = "backgroundPanel";
      this.toolTip1.SetToolTip(this.backgroundPanel, resources.GetString("backgroundPanel.ToolTip"));
      this.toolTipImproved1.SetToolTip(this.backgroundPanel, resources.GetString("backgroundPanel.ToolTip1"));
      this.backgroundPanel.SizeChanged += new System.EventHandler(this.backgroundPanel_SizeChanged);
      this.backgroundPanel.Resize += new System.EventHandler(this.backgroundPanel_Resize);
      // 
      // CategoryControlsPanel
      // 
      resources.ApplyResources(this.CategoryControlsPanel, "CategoryControlsPanel");
      this.CategoryControlsPanel.Name = "CategoryControlsPanel";
      // 
      // CommonActionsList
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.DisplayName = "Common learner events";
      this.MinimumSize = new System.Drawing.Size(200, 0);
      this.Name = "CommonActionsList";
      this.UndockedEvent += new System.EventHandler(this.CommonActionsList_UndockedEvent);
      this.topExtensionPanel.ResumeLayout(false);
      this.backgroundPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Button Event123Btn;
    private System.Windows.Forms.Button ABCbtn;
    private System.Windows.Forms.Button UserBtn;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Panel backgroundPanel;
    private System.Windows.Forms.Panel CategoryControlsPanel;
  }
}
