/*
 * Popup control that shows an RFID-tagged drug with either a calculating-dose message, a measured
 * dose, or a plain text line. Each public update method sets viewMode, fills the four labels from
 * the drug list, and calls updateLayout. updateLayout then chooses which labels are visible and
 * resizes this control and its grandparent through updateParentsLayout. Only after that does it
 * centre the labels using the new Width and stack them vertically. The tag id
 * DrugManager.RFID_NOTAG_TAG_ID is handled without any drug lookup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObsaVex;
using NetParamLibCS;

namespace ElteNo
{
  public class RfidDrugInfoControl : ResizablePopupInfoControl
  {
    private enum ViewMode { CALCULATING, DYNAMIC_DOSE, FIXED_DOSE, SIMPLE }

    private System.ComponentModel.IContainer components;
    protected Label detailsLabel;
    /// <summary>
    /// Starts as CALCULATING, so the layout pass in the constructor shows the name and details
    /// labels.
    /// </summary>
    private ViewMode viewMode = ViewMode.CALCULATING;
    protected Label unitAndRouteLabel;
    protected Label drugNameLabel;
    protected Label doseValueLabel;

    /// <summary>
    /// Vertical gap in pixels below the name row and below the last row.
    /// </summary>
    private const int spaceWidth = 2;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (RfidDrugInfoControl));
      this.doseValueLabel = new System.Windows.Forms.Label();
      this.detailsLabel = new System.Windows.Forms.Label();
      this.unitAndRouteLabel = new System.Windows.Forms.Label();
      this.drugNameLabel = new System.Windows.Forms.Label();
      this.SuspendLayout();
      resources.ApplyResources(this.doseValueLabel, "doseValueLabel");
      this.doseValueLabel.ForeColor = System.Drawing.Color.Black;
      this.doseValueLabel.Name = "doseValueLabel";
      resources.ApplyResources(this.detailsLabel, "detailsLabel");
      this.detailsLabel.BackColor = System.Drawing.Color.Transparent;
      this.detailsLabel.ForeColor = System.Drawing.Color.Black;
      this.detailsLabel.Name = "detailsLabel";
      resources.ApplyResources(this.unitAndRouteLabel, "unitAndRouteLabel");
      this.unitAndRouteLabel.BackColor = System.Drawing.Color.Transparent;
      this.unitAndRouteLabel.ForeColor = System.Drawing.Color.Black;
      this.unitAndRouteLabel.Name = "unitAndRouteLabel";
      this.drugNameLabel.AutoEllipsis = true;
      resources.ApplyResources(this.drugNameLabel, "drugNameLabel");
      this.drugNameLabel.BackColor = System.Drawing.Color.Transparent;
      this.drugNameLabel.ForeColor = System.Drawing.Color.Black;
      this.drugNameLabel.Name = "drugNameLabel";
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.doseValueLabel);
      this.Controls.Add(this.detailsLabel);
      this.Controls.Add(this.unitAndRouteLabel);
      this.Controls.Add(this.drugNameLabel);
      this.MinimumSize = new System.Drawing.Size(210, 0);
      this.Name = "RfidDrugInfoControl";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    public RfidDrugInfoControl()
    {
      InitializeComponent();
      updateLayout();
    }

    /// <summary>
    /// SIMPLE mode shows only the given text, centred, and hides the other labels.
    /// </summary>
    public void UpdateSimpleString(String str)
    {
      this.viewMode = ViewMode.SIMPLE;
      this.drugNameLabel.Text = str;
      this.updateLayout();
    }

    public void UpdateData(int indexKey, double volume_)
    {
      viewMode = ViewMode.DYNAMIC_DOSE;
      // An untagged read skips the drug lookup and shows a prompt with the raw volume in ml.
      if (indexKey == DrugManager.RFID_NOTAG_TAG_ID)
      {
        drugNameLabel.Text = "Unknown drug. Please select a drug and route";
        detailsLabel.Text = Properties.Resources.DrugLabelString;
        doseValueLabel.Text = volume_ + " ml";
        unitAndRouteLabel.Text = "";
        updateLayout();
        return;
      }


      DrugList dk = DrugManager.get().AllDrugs;
      Concentration concentration = dk.getConcentration(indexKey);

      // The route decides whether the measured volume is converted to a dose or the
      // concentration's default dose and rate unit are shown.
      switch (concentration.getRoute())
      {
        case NetCommonLib.AdminType.INJECT:
        case NetCommonLib.AdminType.INJECTION_IM:
        case NetCommonLib.AdminType.INJECTION_SC:
        {
          drugNameLabel.Text = concentration.getDrug().getTranslatedName() + " " + concentration;
          detailsLabel.Text = Properties.Resources.DrugLabelString;

          // volume_ is in millilitres, as the untagged branch labels it, so multiplying by 1000
          // gives microlitres; for example 2.5 becomes 2500.
          double doseVolume = concentration.convertAmountFromMicroL(volume_ * 1000);
          double dose = doseVolume;
          // When the concentration's default unit is a volume, the volume itself is displayed;
          // otherwise it is converted to a dose.
          if (!concentration.DefaultValue.unit.unitIsVolume())
            dose = concentration.getDoseFromAmount(doseVolume);
          doseValueLabel.Text = DrugSupportMethods.DefaultDoseToString(dose);
          unitAndRouteLabel.Text = concentration.getDoseUnitName() + ", " + dk.getTranslatedRouteName(concentration.getRoute());
          break;
        }
        // Infusion and depot ignore volume_ and show the default dose with the rate unit and
        // infusion label.
        case NetCommonLib.AdminType.INFUSION:
        case NetCommonLib.AdminType.DEPOT:
        {
          drugNameLabel.Text = concentration.getDrug().getTranslatedName() + " " + concentration;
          detailsLabel.Text = Properties.Resources.InfusionLabelString;

          doseValueLabel.Text = DrugSupportMethods.DefaultDoseToString(concentration.getDefaultDose());
          unitAndRouteLabel.Text = concentration.getRateUnit() + ", " + dk.getTranslatedRouteName(concentration.getRoute());
          break;
        }
        // Same as infusion, except the details text uses the drug label.
        default:
        {
          drugNameLabel.Text = concentration.getDrug().getTranslatedName() + " " + concentration;
          detailsLabel.Text = Properties.Resources.DrugLabelString;

          doseValueLabel.Text = DrugSupportMethods.DefaultDoseToString(concentration.getDefaultDose());
          unitAndRouteLabel.Text = concentration.getRateUnit() + ", " + dk.getTranslatedRouteName(concentration.getRoute());
          break;
        }
      }
      updateLayout();
    }

    /// <summary>
    /// Shown while the dose is not yet known; CALCULATING mode hides the dose and unit labels.
    /// </summary>
    public void UpdateData(int indexKey)
    {
      viewMode = ViewMode.CALCULATING;
      if (indexKey == DrugManager.RFID_NOTAG_TAG_ID)
      {
        drugNameLabel.Text = "Unknown drug.";
        detailsLabel.Text = Properties.Resources.DrugRfidCalculatingDose;
        updateLayout();
        return;
      }

      DrugList dk = DrugManager.get().AllDrugs;
      Concentration concentration = dk.getConcentration(indexKey);

      drugNameLabel.Text = concentration.getDrug().getTranslatedName() + " " + concentration;
      detailsLabel.Text = Properties.Resources.DrugRfidCalculatingDose;
      updateLayout();
    }

    /// <summary>
    /// Grow/shrink the RfidGroup and UpperPanel (parent's parents) if needed.
    /// The orientation (portrait/landscape) is taken into account.
    /// </summary>
    private void updateParentsLayout()
    {
      // The grandparent is resized together with this control, so nothing is done until the
      // control is nested two levels deep.
      if (Parent == null || Parent.Parent == null)
      {
        return;
      }

      int drugNameWidth = drugNameLabel.Visible ? drugNameLabel.Width : 0;
      // Hidden labels count as zero, so only the labels visible in the current mode set the width.
      int infoAndDoseWidth = (detailsLabel.Visible ? detailsLabel.Width : 0) +
        (doseValueLabel.Visible ? doseValueLabel.Width : 0) + (unitAndRouteLabel.Visible ? unitAndRouteLabel.Width : 0);

      // Example: a name 150 wide and a dose row of 80+60+90 gives 230.
      int targetWidth = Math.Max(drugNameWidth, infoAndDoseWidth);

      // No visible label has width, so the current sizes are kept.
      if (targetWidth == 0)
      {
        return;
      }

      // The width never drops below MinimumSize, which is 210 after InitializeComponent.
      targetWidth = Math.Max(targetWidth, MinimumSize.Width);

      if (Width != targetWidth)
      {
        int delta = targetWidth - Width;
        Width = targetWidth;
        // Applying the same delta keeps the grandparent's other content in place; for example,
        // growing from 210 to 230 adds 20 to the grandparent.
        Parent.Parent.Width += delta;
      }
    }

    private void updateLayout()
    {
      drugNameLabel.Top = 0;
      // Visibility must be set before updateParentsLayout measures the labels, and centring must
      // follow it because it uses the new Width.
      switch (viewMode)
      {
        case ViewMode.SIMPLE:
        {
          drugNameLabel.Visible = true;
          detailsLabel.Visible = false;
          doseValueLabel.Visible = false;
          unitAndRouteLabel.Visible = false;
          updateParentsLayout();
          // Integer division centres the label; with Width 230 and a label 151 wide, Left becomes
          // 115-75=40.
          drugNameLabel.Left = Width / 2 - drugNameLabel.Width / 2;
          break;
        }
        case ViewMode.CALCULATING:
        {
          drugNameLabel.Visible = true;
          detailsLabel.Visible = true;
          doseValueLabel.Visible = false;
          unitAndRouteLabel.Visible = false;
          updateParentsLayout();
          detailsLabel.Left = Width / 2 - detailsLabel.Width / 2;
          drugNameLabel.Left = Width / 2 - drugNameLabel.Width / 2;
          break;
        }
        case ViewMode.DYNAMIC_DOSE:
        {
          drugNameLabel.Visible = true;
          detailsLabel.Visible = true;
          doseValueLabel.Visible = true;
          unitAndRouteLabel.Visible = true;
          updateParentsLayout();

          drugNameLabel.Left = Width / 2 - drugNameLabel.Width / 2;
          int widthSum = detailsLabel.Width + doseValueLabel.Width + unitAndRouteLabel.Width;
          // The three labels are centred as one row laid out left to right; with a sum equal to
          // Width, the row starts at 0.
          detailsLabel.Left = Width / 2 - widthSum / 2;
          doseValueLabel.Left = detailsLabel.Right;
          unitAndRouteLabel.Left = doseValueLabel.Right;
          break;
        }
      }


      if (detailsLabel.Visible)
      {
        detailsLabel.Top = drugNameLabel.Bottom + spaceWidth;
        // The dose and unit labels are aligned on detailsLabel's bottom edge, so labels of
        // different heights share one bottom line.
        doseValueLabel.Top = detailsLabel.Bottom - doseValueLabel.Height;
        unitAndRouteLabel.Top = detailsLabel.Bottom - unitAndRouteLabel.Height;
          
        // The height fits the lowest visible row plus the gap.
        Height = detailsLabel.Bottom + spaceWidth;
      }
      else
      {
          Height = drugNameLabel.Bottom + spaceWidth;
      }
    }
  }
}
