/*
 * Shows a list of manikin types filtered by three flags and reports the one the user picks. The
 * constructor fills the ListBox with TaggedString items, whose text comes from ManikinTypeManager
 * and whose Tag holds the enum value, and then preselects the given type or else the first item.
 * OK, Cancel or a double-click on the list ends the dialog with a DialogResult. The caller then
 * reads the choice through getSelectedVirtualManikinType, which unboxes the Tag of the selected
 * item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ManikinName = Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum;

namespace ElteNo.LoginManagers
{
    public class SelectVirtualManikinTypeDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ListBox manikinList;

        public SelectVirtualManikinTypeDialog(ManikinName? virtualManikinType, bool showStandard, bool showEssential, bool showEssentialBleeding)
        {
            InitializeComponent();

            // This overrides the black background set in InitializeComponent, so it has to run
            // after that call.
            this.BackColor = CommonStyles.SAPSBlack;
            this.manikinList.Items.Clear();

            // Items appear in enum declaration order. Each of the three software types is listed
            // only when its own flag is set; SimMan3G goes with showStandard.
            foreach (ManikinName name in Enum.GetValues(typeof(ManikinName)))
            {
                TaggedString ts = new TaggedString(ManikinTypeManager.GetManikinName(name, false), name);
                if ((name != ManikinName.SimMan3G || showStandard)
                    && (name != ManikinName.SimManEssential || showEssential)
                    && (name != ManikinName.SimManEssentialBleeding || showEssentialBleeding))
                {
                    this.manikinList.Items.Add(ts);
                    // This is false when virtualManikinType is null, so nothing is preselected.
                    if (name == virtualManikinType)
                    {
                        this.manikinList.SelectedItem = ts;
                    }
                }
            }

            // If there is no match (null or filtered out), the first entry is chosen. This needs
            // at least one item in the list.
            if (this.manikinList.SelectedItem == null)
            {
                this.manikinList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// An item must be selected when this is called, because the as-cast gives null when
        /// nothing is selected.
        /// </summary>
        public ManikinName getSelectedVirtualManikinType()
        {
            // Tag holds the boxed enum value that was stored when the list was filled.
            return (ManikinName)(this.manikinList.SelectedItem as TaggedString).Tag;
        }

        private void manikinList_DoubleClick(object sender, EventArgs e)
        {
            // A double-click confirms the choice in the same way as the OK button.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose call and only if it was
        /// created. The Form base then disposes its child controls.
        /// </summary>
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectVirtualManikinTypeDialog));
            this.OKButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.manikinList = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.MaximumSize = new System.Drawing.Size(275, 0);
            this.label2.Name = "label2";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // manikinList
            // 
            this.manikinList.FormattingEnabled = true;
            resources.ApplyResources(this.manikinList, "manikinList");
            this.manikinList.Name = "manikinList";
            this.manikinList.DoubleClick += new System.EventHandler(this.manikinList_DoubleClick);
            // 
            // SelectVirtualManikinTypeDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ControlBox = false;
            this.Controls.Add(this.manikinList);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SelectVirtualManikinTypeDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// ToString supplies the text the ListBox shows, and Tag carries the value behind it.
    /// </summary>
    public class TaggedString{
        /// <summary>
        /// Returned by ToString, so it is the only text the list shows for this item.
        /// </summary>
        private string _name;

        /// <summary>
        /// Kept as object so any value can ride along. Readers cast it back to the type they
        /// stored.
        /// </summary>
        public object Tag { get; set; }

        public TaggedString(string name, object tag){
            this._name = name;
            this.Tag = tag;
        }
        public override string ToString(){
            return this._name;
        }
    }
}
