/*
 * Popup that lists RFID tags reported as unknown. Init builds an info line for the count, five
 * reusable RFID rows and a single Hide button. UpdateRfids splits a string of concatenated
 * 24-character RFIDs and shows one row per RFID, adding rows as needed; it hides the popup when
 * there are none. Init must run before UpdateRfids, which uses the info and action controls that
 * Init creates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Lleap.Ui;
using Lleap.Ui.Base;
using System.ComponentModel;
using SapsCommonResources;
using avs2_lib;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Web;

namespace ElteNo
{
    public class UnknownRfidPopUp : ResizablePopUp
    {
        private RfidInRangeControl infoControl;
        private RfidDrugActionControl actionControl;
        private System.ComponentModel.IContainer components;
        public event EventHandler MenuClick;

        public UnknownRfidPopUp()
        {
            InitializeComponent();
        }

        public void Init()
        {
            // Add the info control
            infoControl = new RfidInRangeControl();
            infoControl.Visible = true;
            this.AddSubControl(infoControl);

            // Add the Rfid controls
            for (int i = 0; i < 5; ++i)
            {
                UnknownRfidControl rfidControl = new UnknownRfidControl();
                this.mainCurvedPanel.Controls.Add(rfidControl);
                this.AddSubControl(rfidControl);
            }

            // Add the action control
            actionControl = new RfidDrugActionControl();
            this.AddSubControl(actionControl);
            actionControl.ViewAsSingleButton(Translator.gettextTranslate("Hide", false), "HideUnknownRfid");

            this.ChangeHeaderAndImage(Properties.Resources.UnknownRfidsLabelString, null);

            this.Manikin_Resize(this, null);
        }

        public void UpdateRfids(string rfids)
        {
            // Removing the handler before adding it keeps it subscribed once, however often
            // UpdateRfids is called.
            if (MenuClick != null)
            {
                actionControl.MenuClick -= MenuClick;
                actionControl.MenuClick += MenuClick;
            }
            int controlCounter = 0;
            List<string> rfidList = new List<string>();
            // Cuts the string into 24-character pieces. For example, 50 characters give two RFIDs,
            // and the last 2 characters are dropped.
            while (rfids.Length >= 24)
            {
                rfidList.Add(rfids.Substring(0, 24));
                rfids = rfids.Substring(24);
            }
            #region hide all Rfid Controls
            // Every row is hidden first, so rows left over from a longer earlier list stay out of
            // sight.
            foreach (ResizablePopupInfoControl control in this.subControls)
            {
                UnknownRfidControl rfidControl = control as UnknownRfidControl;
                if (rfidControl != null)
                {
                    rfidControl.Visible = false;
                }
            }
            #endregion

            if (rfidList.Count > 0)
            {
                infoControl.UpdateRFIDCount(rfidList.Count);

                foreach (string s in rfidList)
                {
                    controlCounter++;
                    UnknownRfidControl rfidControl;
                    // The info control is sub control 0, so the incremented counter starts at row
                    // 1. Once the counter reaches SubControlCount, a new row is inserted before
                    // the last sub control, where Init put the action control.
                    if (controlCounter >= this.SubControlCount)
                    {
                        // Create a new label
                        rfidControl = new UnknownRfidControl();
                        this.InsertSubControl(this.subControls.Count - 1, rfidControl);
                    }
                    else
                    {
                        rfidControl = this.subControls[controlCounter] as UnknownRfidControl;
                    }
                    rfidControl.Visible = true;
                    rfidControl.UpdateData(s);
                }
                base.Visible = true;
                Manikin_Resize(this, null);
            }
            else
            {
                base.Visible = false;
            }

            this.statusChanged(true);
        }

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
            ((ISupportInitialize)(this.mainCurvedPanel)).BeginInit();
            this.mainCurvedPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainCurvedPanel
            // 
            this.mainCurvedPanel.SideArrowOffset = 40;
            this.mainCurvedPanel.Size = new System.Drawing.Size(241, 84);
            // 
            // UnknownRfidPopUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderString = "UnknownRfidPopUp";
            this.Name = "UnknownRfidPopUp";
            this.Size = new System.Drawing.Size(241, 84);
            this.Controls.SetChildIndex(this.mainCurvedPanel, 0);
            ((ISupportInitialize)(this.mainCurvedPanel)).EndInit();
            this.mainCurvedPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
