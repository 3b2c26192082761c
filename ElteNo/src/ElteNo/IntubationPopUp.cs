/*
 * Shows the established airways in a popup. addTube and removeTube keep a list of
 * IntubationInfoControl rows, one per Intubation value and matched by its enum name. After each
 * change, updateTubeLayout sets visibility, the header text and image, and the header's menu
 * items. Types other than Alma, BagMask, Extraglottic, SurgicalAirway, Checklist and Etco2 count
 * as strict intubations: their rows are hidden and the header represents them. Init should run
 * before the first tube is added.
 */
using ElteNo.Properties;
using ObsaVex;
using System;
using System.Windows.Forms;

namespace ElteNo
{
    /// <summary>
    /// This class is a popup menu that lists established airways.
    /// </summary>
    public class IntubationPopUp : ResizablePopUp
    {
        #region Constructor

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clicking the header label opens the same menu as the popup button.
        /// </summary>
        public IntubationPopUp()
        {
            // Required designer call.
            InitializeComponent();

            // This has to be manually added since the namespace in the designer generated portion of the code
            // does not put it in the right namespace..
            this.headerLabel.Click += new EventHandler(this.popUpMenubutton_Click);

            GenericEventRegister(headerLabel);
        }

        #endregion

        #region Construction functions


        /// <summary>
        /// Initialize the control prior to first use
        /// </summary>
        public void Init()
        {
            headerLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;

            // Starts with an empty header and no image until a tube is added.
            ChangeHeaderAndImage("", null);

            Manikin_Resize(null, null); // dirty fix to force location update in ExtendedPopUp

        }
       
        #endregion

        #region Event Handling

        /// <summary>
        /// An empty list hides the popup and clears the header and menu. Otherwise all rows are
        /// first shown again, and then every strict row is hidden; the last strict one in list
        /// order is remembered. For example, with only BagMask and Etco2 nothing is strict: the
        /// BagMask row is hidden and named in the header with its Stop item, and the Etco2 row
        /// stays visible.
        /// </summary>
        private void updateTubeLayout()
        {
            // hide/show myself
            if (subControls.Count > 0)
            {
                Visible = true;
            }
            else
            {
                Visible = false;
                clearMenuItems();
                ChangeHeaderAndImage("", null);
                Manikin_Resize(null, null); // dirty fix to force location update in ExtendedPopUp
                return;
            }

            bool hasStrictIntubation = false;
            // Placeholder that is read only when hasStrictIntubation is true, by which time it
            // holds a real strict type.
            Intubation lastStrictIntubation = Intubation.Extubated;

            // Show all subinfo controls again
            foreach (IntubationInfoControl i in subControls)
            {
                i.Visible = true;
                if (i.intubationType != Intubation.Alma &&
                    i.intubationType != Intubation.BagMask &&
                    i.intubationType != Intubation.Extraglottic &&
                    i.intubationType != Intubation.SurgicalAirway &&
                    i.intubationType != Intubation.Checklist &&
                    i.intubationType != Intubation.Etco2) 
                {
                    hasStrictIntubation = true;
                    lastStrictIntubation = i.intubationType;
                    i.Visible = false;
                }
            }

            // make sure we don't do anything funky...
            clearMenuItems();

            // A single tube moves entirely into the header with its image. Edit is offered only if
            // that tube is strict.
            if (subControls.Count == 1)
            {
                IntubationInfoControl intUBC = subControls[0] as IntubationInfoControl;
                intUBC.Visible = false;
                ShowImage = true;
                ChangeHeaderAndImage(IntubationDialog.getTubeText(intUBC.intubationType), IntubationDialog.getTubeImage(intUBC.intubationType));

                addMenuItem(Resources.StopString, "StopIntubation" + intUBC.intubationType, eventHandler);
                if (hasStrictIntubation)
                {
                    addMenuItem(Resources.EditString, "OpenIntubationDialog", eventHandler);
                }
            }
            else
            {
                ShowImage = false;
                if (hasStrictIntubation)
                {
                    // With several tubes and at least one strict, the header names the last strict
                    // one and offers Stop for it plus Edit.
                    ChangeHeaderAndImage(IntubationDialog.getTubeText(lastStrictIntubation), null);
                    addMenuItem(Resources.StopString, "StopIntubation" + lastStrictIntubation, eventHandler);
                    addMenuItem(Resources.EditString, "OpenIntubationDialog", eventHandler);                }
                else
                {
                    IntubationInfoControl intUBC = subControls[0] as IntubationInfoControl;
                    intUBC.Visible = false;
                    ChangeHeaderAndImage(IntubationDialog.getTubeText(intUBC.intubationType), null);
                    addMenuItem(Resources.StopString, "StopIntubation" + intUBC.intubationType, eventHandler);
                }
            }
        }


        /// <summary>
        /// Handler for the header menu items. It stays null until the first addTube and is replaced
        /// by each add of a new tube.
        /// </summary>
        private EventHandler eventHandler;


        /// <summary>
        /// Linear search on the enum name; returns null if there is no match.
        /// </summary>
        private IntubationInfoControl findInfoControlFromTag(string tag)
        {
            foreach (IntubationInfoControl ifc in subControls)
            {
                if (ifc.MenuTag == tag)
                    return ifc;
            }
            return null;
        }

        public void removeTube(Intubation intubationType)
        {
            string tag = intubationType.ToString();

            // Called before the lookup, so it runs even when the tube is not present.
            statusChanged(true);

            // Check if this control is already in
            IntubationInfoControl ubc = findInfoControlFromTag(tag);
            if (ubc == null)
                return; // we didn't have it

            RemoveSubControl(ubc);

            updateTubeLayout();
        }

        public void addTube(Intubation intubationType, EventHandler ev)
        {
            statusChanged(true);

            //check that this isn't already in there
            IntubationInfoControl ubc = findInfoControlFromTag(intubationType.ToString());
            // A duplicate add returns before eventHandler is assigned, so the earlier handler
            // stays in use.
            if (ubc != null)
                return; // we already have this button

            eventHandler = ev;

            // The row's own menu items use ev directly, while the header items use the stored
            // eventHandler.
            ubc = new IntubationInfoControl(intubationType, ev);

            AddSubControl(ubc);

            updateTubeLayout();
        }
        #endregion

        #region Dispose and initializer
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntubationPopUp));
            ((System.ComponentModel.ISupportInitialize)(this.mainCurvedPanel)).BeginInit();
            this.mainCurvedPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerLabel
            // 
            resources.ApplyResources(this.headerLabel, "headerLabel");
            // 
            // mainCurvedPanel
            // 
            this.mainCurvedPanel.LowerLeftCornerRadius = 10;
            this.mainCurvedPanel.LowerLeftCornerType = Microsoft.Samples.CornerTypes.Convex;
            resources.ApplyResources(this.mainCurvedPanel, "mainCurvedPanel");
            // 
            // IntubationPopUp
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.HeaderString = "Intubation";
            this.Name = "IntubationPopUp";
            this.Controls.SetChildIndex(this.mainCurvedPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.mainCurvedPanel)).EndInit();
            this.mainCurvedPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
