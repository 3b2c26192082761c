/*
 * Medic event tree built on the base event tree control. It gives the base its document strings
 * and the medic data set, and shows a single drug folder node. Acting on that node opens a modal
 * drug registration dialog. Reload clears the tree before recreating the folder node.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObsaVex;
using NetCommonLib;
using ManikinCapabilities;

namespace ElteNo
{
    public class MedicTreeViewControl : BaseEventTreeViewControl
    {
        public MedicTreeViewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this constructor sets the document strings and the data set; the parameterless one
        /// just builds the components.
        /// </summary>
        public MedicTreeViewControl(Form parent)
            : base(parent)
        {
            InitializeComponent();
            TreeUpdatedDocString = "SERW_Medic_EventMenu";
            TreeItemUpdatedDocString = "SERW_Medic_Event";
            SelectedDataSet = EventRegistrationDataSet.sMedic;
        }

        /// <summary>
        /// Only the drug folder node triggers anything. The dialog gets the full drug list and the
        /// event hub service.
        /// </summary>
        protected override void DoEvent(EventRegistrationTreeNode node)
        {
            if (node.originalLabel == Drug3GFolderName)
            {
                RegisterDrugDialog d = new RegisterDrugDialog(DrugManager.get().AllDrugs, _lleapEventHubHandlerService);
                d.ShowDialog();
            }
        }

        public override void Reload()
        {
            TheTreeView.Nodes.Clear();
            CreateNodeIfNotExists(TheTreeView, Drug3GFolderName);

            this.Refresh();
        }

        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MedicTreeViewControl));
            this.topExtensionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topExtensionPanel
            // 
            this.topExtensionPanel.Controls.Add(this.TheTreeView);
            // 
            // MedicTreeViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DisplayName = "MedicTreeViewControl";
            this.Name = "MedicTreeViewControl";
            this.PaintBevel = false;
            this.Load += new System.EventHandler(this.ControlLoad);
            this.topExtensionPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
