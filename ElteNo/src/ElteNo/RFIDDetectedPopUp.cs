/*
 * Shows a bubble popup with an RFID image and an RfidInRangeControl, visible only while a positive
 * count is reported. Init must run first to create that control, and each UpdateRFIDCount
 * highlights the bubble, forwards the count and lays it out again.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Samples;

namespace ElteNo
{
   public class RFIDDetectedPopUp : ResizablePopUp
   {
      private RfidInRangeControl infoControl;
      private System.ComponentModel.IContainer components;

      public RFIDDetectedPopUp()
      {
         InitializeComponent();
      }

      public void Init()
      {
         this.ChangeHeaderAndImage("", Properties.Resources.RfidDetected);
         infoControl = new RfidInRangeControl();
         this.AddSubControl(infoControl);
         this.ShowImage = true;
         this.Visible = true;
         this.Manikin_Resize(this, null);
      }

      public void UpdateRFIDCount(int count)
      {
         this.statusChanged(true);
         if (count > 0)
         {
            this.Visible = true;
         }
         else
         {
            this.Visible = false;
         }

         this.infoControl.UpdateRFIDCount(count);
         this.Manikin_Resize(this, null);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Runs after the base constructor's setup, so it reshapes the existing panel to 128x84 with
      /// an upper-right arrow.
      /// </summary>
      private void InitializeComponent()
      {
         ((System.ComponentModel.ISupportInitialize)(this.mainCurvedPanel)).BeginInit();
         this.mainCurvedPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // headerLabel
         // 
         this.headerLabel.Location = new System.Drawing.Point(10, 10);
         this.headerLabel.Size = new System.Drawing.Size(68, 18);
         // 
         // mainCurvedPanel
         // 
         this.mainCurvedPanel.SideArrowOffset = 40;
         this.mainCurvedPanel.Size = new System.Drawing.Size(128, 84);
         this.mainCurvedPanel.UpperRightCornerType = CornerTypes.Arrow;
         // 
         // RFIDDetectedPopUp
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Name = "RFIDDetectedPopUp";
         this.Size = new System.Drawing.Size(128, 84);
         this.Controls.SetChildIndex(this.mainCurvedPanel, 0);
         ((System.ComponentModel.ISupportInitialize)(this.mainCurvedPanel)).EndInit();
         this.mainCurvedPanel.ResumeLayout(false);
         this.ResumeLayout(false);
      }
   }
}
