/*
 * Keeps a popup of up to four InfusionInfoControl rows in step with the active infusions reported
 * by NetClientManager. infusionsUpdated drives it: it removes or adds rows through
 * removeDrugInformationControl and addNewDrug, updates the header and each row's text, and relays
 * out through Manikin_Resize only when the row count changed. Each row forwards its edit and stop
 * events into MenuClick. A row that toggles its expansion calls back into expandOne, which
 * collapses every other row. The popup hides itself whenever it holds no rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObsaVex;
using NetRpcLib;
using NetClientLib;
using NetCommonLib;

namespace ElteNo
{
    public partial class IVPopUpExpandable : ResizablePopUp
    {
        /// <summary>
        /// Each row's edit and stop events reach only the handlers attached here before that row
        /// was created, because += on the row copies the delegate MenuClick holds at that moment.
        /// </summary>
        public event EventHandler MenuClick;

        public IVPopUpExpandable()
        {
            InitializeComponent();
            // Setup click eventhandler for the popup menu
            GenericEventRegister(popUpEventsMenu);

            // Attached in the constructor so MenuClick already holds a handler when addNewDrug
            // copies it into each new row's events.
            MenuClick += new EventHandler(LocalClickEventHandler);
        }

        private void addNewDrug()
        {
            // Once four rows exist nothing is added, but the visibility updates below still run.
            if (this.subControls.Count < 4) // Max 4 infusions
            {
                InfusionInfoControl infusionInfoControl = new InfusionInfoControl(this);
                infusionInfoControl.EditInfusionEvent += MenuClick;
                infusionInfoControl.StopInfusionEvent += MenuClick;
                // The width fills the panel's inner area minus the rounded lower-right corner and
                // 2 more pixels; the height of 1 is replaced once updateInfusionInfo runs the
                // row's updateLayout.
                infusionInfoControl.Size = new Size(mainCurvedPanel.Width - mainCurvedPanel.LeftMargin - mainCurvedPanel.RightMargin - mainCurvedPanel.LowerRightCornerRadius - 2, 1);
                this.AddSubControl(infusionInfoControl);
            }


            if (subControls.Count > 0)
                this.Visible = true;
            else
                this.Visible = false;

            // The image shows only with exactly one row, so adding a second row turns it off.
            if (subControls.Count == 1)
                this.ShowImage = true;
            else
                this.ShowImage = false;
        }

        /// <summary>
        /// removedControlId is a position in subControls, not an infusion indexKey; the row is
        /// taken out of both subControls and the panel's controls.
        /// </summary>
        public void removeDrugInformationControl(int removedControlId)
        {
            if (subControls.Count > 0)
            {
                Control control = subControls[removedControlId];
                subControls.RemoveAt(removedControlId);
                mainCurvedPanel.Controls.Remove(control);
            }


            if (subControls.Count > 0)
                this.Visible = true;
            else
                this.Visible = false;

            if (subControls.Count == 1)
                this.ShowImage = true;
            else
                this.ShowImage = false;
        }

        /// <summary>
        /// The calling row has already toggled its own state, so it is skipped while every other
        /// row collapses, and the popup is then laid out again. Every sub control must be an
        /// InfusionInfoControl or the foreach cast throws.
        /// </summary>
        public void expandOne(InfusionInfoControl expanded)
        {
            foreach (InfusionInfoControl control in subControls)
            {
                if (control != expanded)
                    control.collapse();
            }

            Manikin_Resize(null, null);
        }

        /// <summary>
        /// Rows are removed from the end, so the remaining rows keep their positions and stay
        /// paired with infusions by index.
        /// </summary>
        public void infusionsUpdated(object sender, EventArgs args)
        {
            InfusionInfo[] infusions = NetClientManager.sGet().getActiveInfusions();
            bool layoutChanged = false;

            // Update mounted drug controls
            while (infusions.Length < this.subControls.Count)
            {
                layoutChanged = true;
                this.removeDrugInformationControl(this.subControls.Count - 1);
            }

            // With six infusions only four rows are made, yet the header below still shows the
            // full count, "(6)".
            while (infusions.Length > this.subControls.Count && this.subControls.Count < 4) // Max 4 infusions
            {
                layoutChanged = true;
                this.addNewDrug();
            }

            // Update header name
            this.HeaderString = ElteNo.Properties.Resources.IVLineString;
            if (infusions.Length > 1)
                this.HeaderString += " (" + infusions.Length.ToString() + ")";

            if (subControls.Count > 1)
            {
                ShowImage = false;
            }

            // Row i shows infusions[i]; a row whose concentration lookup returns null keeps its
            // previous text.
            int depth1 = 0;
            while (depth1 < subControls.Count)
            {
                // Update infusion control values
                InfusionInfo infusion = infusions[depth1];
                Concentration concentration = DrugManager.get().AllDrugs.getConcentration(infusion.indexKey);
                if (concentration != null)
                {
                    InfusionInfoControl control = ((InfusionInfoControl)(subControls[depth1]));
                    // This is set before updateInfusionInfo, whose updateLayout sizes the row from
                    // the divider flag; the last row gets no divider.
                    control.showSeparator(depth1 < subControls.Count - 1);
                    control.indexKey = infusion.indexKey;

                    // Removing these reference elements strips time from the rate's unit, leaving
                    // its amount unit (and the per-body-weight element). The accumulated dose divided by the concentration is then
                    // converted into that unit for display.
                    Unit unit = new Unit(infusion.rate.unit);
                    unit.removeElement(UnitTypeEnum.UNIT_SECOND);
                    unit.removeElement(UnitTypeEnum.UNIT_WEIGHT);

                    UnitValue doseRate = infusion.accDose.div(concentration.getUnitValue());
                    doseRate = doseRate.convertTo(unit);

                    control.updateInfusionInfo(concentration.getDrug().getTranslatedName(),
                                               infusion.rate.ToString(concentration.getDoseDecimals()),
                                               concentration.ToString(),
                                               doseRate.ToString(concentration.getDoseDecimals()));
                    // The mode equals the row count, so three rows give THREE_MODE; it is
                    // reassigned only when rows were added or removed.
                    if (layoutChanged)
                        control.presentationMode = (InfusionInfoControl.PresentationMode)subControls.Count;
                }
                ++depth1;
            }

            statusChanged(true);

            // Text changes alone leave the popup size as it is.
            if (layoutChanged)
                Manikin_Resize(null, null);

            if (subControls.Count > 0)
                this.Visible = true;
            else
                this.Visible = false;
        }
    }
}
