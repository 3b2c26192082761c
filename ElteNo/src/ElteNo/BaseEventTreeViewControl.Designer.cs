namespace ElteNo
{
    partial class BaseEventTreeViewControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList iconList;
        protected System.Windows.Forms.TreeView TheTreeView;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseEventTreeViewControl));
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.TheTreeView = new System.Windows.Forms.TreeView();
            this.topExtensionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topExtensionPanel
            // 
            this.topExtensionPanel.Controls.Add(this.TheTreeView);
            resources.ApplyResources(this.topExtensionPanel, "topExtensionPanel");
            // 
            // iconList
            // 
            this.iconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconList.ImageStream")));
            this.iconList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconList.Images.SetKeyName(0, "blank icon.ico");
            this.iconList.Images.SetKeyName(1, "greenCheckMark");
            this.iconList.Images.SetKeyName(2, "folderClosed");
            this.iconList.Images.SetKeyName(3, "folderOpen");
            // 
            // TheTreeView
            // 
            resources.ApplyResources(this.TheTreeView, "TheTreeView");
            this.TheTreeView.Name = "TheTreeView";
            // 
            // BaseEventTreeViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DisplayName = "BaseEventTreeViewControl";
            this.DisplayStyle = GenericUserControl.DisplayStyleEnum.FillStyle;
            this.Name = "BaseEventTreeViewControl";
            this.PaintBevel = false;
            this.TabLeft = 0;
            this.Load += new System.EventHandler(this.ControlLoad);
            this.topExtensionPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
