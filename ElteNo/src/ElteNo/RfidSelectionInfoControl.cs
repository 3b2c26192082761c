using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObsaVex;
using ElteNo.Properties;

namespace ElteNo
{
    /// <summary>
    /// Popup info control holding a drop-down of scanned tags so the user can choose which one to
    /// act on when several are read at once.
    /// </summary>
    public class RfidSelectionInfoControl : ResizablePopupInfoControl
    {
        #region Dataclasses

        /// <summary>
        /// Dataclass for one selection item
        /// </summary>
        protected class RfidItem
        {
            public string Text;
            public string Tag;

            public RfidItem(string Text_, string Tag_)
            {
                Text = Text_;
                Tag = Tag_;
            }

            /// <summary>
            /// ComboBox shows an item through ToString, so this controls what the user sees in the
            /// list.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }
        #endregion

        #region Constants

        /// <summary>
        /// Amount of pixels to keep between the header and the top of the control
        /// </summary>
        private const int spacing = 2;

        #endregion

        #region Declaration section
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox SelectionBox;
        private System.Windows.Forms.Label Label;
        #endregion
        #region Constructors and destructors

        /// <summary>
        /// Constructs an info control that lets the user pick one of several scanned tags.
        /// </summary>
        public RfidSelectionInfoControl()
        {
            InitializeComponent();
            updateLayout();
            Label.Text = Resources.RfidSelectFromMultiple;
            GenericEventRegister(SelectionBox);
        }
        #endregion

        ///Update the selection box with the specified tags
        ///<param name="RfidList">a list of tags in the form: DXXXXXX, IXXXXXX or VXXXXXX</param> 
         public void UpdateData(List<string> RfidList)
         {
             ObsaVex.DrugList allDrugs = ObsaVex.DrugManager.get().AllDrugs;
             SelectionBox.Items.Clear();

             foreach (string tag in RfidList)
             {
                 ObsaVex.Concentration conc;
                 String text;
                 int id;
                 // Everything after the first character must parse as an integer, or Int32.Parse
                 // throws; a null or empty tag also throws here.
                 id = Int32.Parse(tag.Substring(1));
                 switch (tag[0])
                 {
                     case 'D':
                         conc = allDrugs.getConcentration(id);
                         text = conc.getDrug().getTranslatedName() + " " + conc;
                         SelectionBox.Items.Add(new RfidItem(text, tag));
                         break;
                     case 'I':
                         text = IntubationDialog.getTubeText((Intubation)id);
                         SelectionBox.Items.Add(new RfidItem(text, tag));
                         break;
                     case 'V':
                         text = VentilationAndOxygenTherapyDialog.getOxygenMaskNameByType((OxygenTherapy)id);
                         SelectionBox.Items.Add(new RfidItem(text, tag));
                         break;
                 }
             }

             // This checks the input count, not the item count, so a list made only of unknown
             // prefixes still sets index 0 on an empty box and throws.
             if (RfidList.Count > 0)
             {
                 SelectionBox.SelectedIndex = 0;
             }
             updateLayout();
         }

        /// <summary>
        /// returns the tag of the selected item of the selection box.
        /// </summary>
        /// <returns>tag of the selected item</returns>
         public string GetSelected()
         {
             // Throws when nothing is selected, since SelectedIndex is then -1; call only after
             // UpdateData has filled the box.
             return ((RfidItem)SelectionBox.Items[SelectionBox.SelectedIndex]).Tag;
         }


         /// <summary>
         /// Update child controls Location and Sizes
         /// </summary>
         private void updateLayout()
         {
             Label.Left = 0;
             Label.Top = spacing;
             Label.Width = this.Width;

             // Leaves a 10 pixel margin on each side, e.g. a width of 200 gives a 180 pixel box
             // starting at 10.
             SelectionBox.Width = this.Width - 20;
             SelectionBox.Left = 10;
         }

         /// <summary>
         /// Parent has been resized, check if Info Control needs to be resized
         /// </summary>
         private void RfidSelectionInfoControl_Resize(object sender, EventArgs e)
         {
             updateLayout();
         }

         
         /// <summary>
        /// Swap active mode
        /// </summary>
        /// <param name="active">true for active, false for inactive</param>
         /// <param name="color">color to change the background to on activation</param>
        public override void setActiveMode(bool active, System.Drawing.Color color)
        {
            // Records whether this call switches from inactive to active before the base call
            // updates activeMode, so the focus step sees the old value.
            bool ev = false;
            //did we just choose active mode? then focus on the selection box
            if (active && !activeMode)
            {
                ev = true;
            }

             base.setActiveMode(active,color);

             if (ev)
             {
                 if (!SelectionBox.Focused)
                 {
                     SelectionBox.Focus();
                 }
             }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RfidSelectionInfoControl));
            this.SelectionBox = new System.Windows.Forms.ComboBox();
            this.Label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // SelectionBox
            // 
            this.SelectionBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SelectionBox.FormattingEnabled = true;
            resources.ApplyResources(this.SelectionBox, "SelectionBox");
            this.SelectionBox.Name = "SelectionBox";
            // 
            // Label
            // 
            this.Label.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.Label, "Label");
            this.Label.Name = "Label";
            // 
            // RfidSelectionInfoControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.Label);
            this.Controls.Add(this.SelectionBox);
            this.Name = "RfidSelectionInfoControl";
            this.Resize += new System.EventHandler(this.RfidSelectionInfoControl_Resize);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
