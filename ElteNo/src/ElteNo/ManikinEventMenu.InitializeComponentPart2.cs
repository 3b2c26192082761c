/*
 * Configures menu items' categories, server target and parameter names, and assembles the arm,
 * torso and bowel drop-down menus.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lleap.Ui.Base.Bases.UserControls;
using ObsaVex;

namespace ElteNo
{
  public partial class ManikinEventMenu : LleapBaseWinFormsUserControl
  {
    private void InitializeComponentPart2()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManikinEventMenu));

      #region Manikin
      this.capillaryRefillTimeToolStripMenuItem.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.capillaryRefillTimeToolStripMenuItem.CustomActivateString = "";
      this.capillaryRefillTimeToolStripMenuItem.CustomDeactivateString = "";
      this.capillaryRefillTimeToolStripMenuItem.DocComponentName = "Server";
      this.capillaryRefillTimeToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.capillaryRefillTimeToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.capillaryRefillTimeToolStripMenuItem.Name = "capillaryRefillTimeToolStripMenuItem";
      this.capillaryRefillTimeToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.capillaryRefillTimeToolStripMenuItem.ParameterName = "Capillary refill time/main";
      resources.ApplyResources(this.capillaryRefillTimeToolStripMenuItem, "capillaryRefillTimeToolStripMenuItem");
      this.capillaryRefillTimeToolStripMenuItem.Tag = "Capillary refill time";
      // 
      // checkTheSkinToolStripMenuItem2
      // 
      this.checkTheSkinToolStripMenuItem2.ABC_Category = ElteNo.ABCCategory.Exposure;
      this.checkTheSkinToolStripMenuItem2.ActionActivationType = ElteNo.ActionType.NONE;
      this.checkTheSkinToolStripMenuItem2.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.checkTheSkinToolStripMenuItem2.CustomActivateString = "";
      this.checkTheSkinToolStripMenuItem2.CustomDeactivateString = "";
      this.checkTheSkinToolStripMenuItem2.DocComponentName = "Server";
      this.checkTheSkinToolStripMenuItem2.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.checkTheSkinToolStripMenuItem2.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.checkTheSkinToolStripMenuItem2.Name = "checkTheSkinToolStripMenuItem2";
      this.checkTheSkinToolStripMenuItem2.One23_Category = ElteNo.One23Category.None;
      this.checkTheSkinToolStripMenuItem2.ParameterName = "Check skin/main";
      resources.ApplyResources(this.checkTheSkinToolStripMenuItem2, "checkTheSkinToolStripMenuItem2");
      this.checkTheSkinToolStripMenuItem2.Tag = "Check the skin";
      // 
      // temperatureSapsToolStripMenuItemArm
      // 
      this.temperatureSapsToolStripMenuItemArm.ABC_Category = ElteNo.ABCCategory.Exposure;
      this.temperatureSapsToolStripMenuItemArm.ActionActivationType = ElteNo.ActionType.NONE;
      this.temperatureSapsToolStripMenuItemArm.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.temperatureSapsToolStripMenuItemArm.CustomActivateString = "";
      this.temperatureSapsToolStripMenuItemArm.CustomDeactivateString = "";
      this.temperatureSapsToolStripMenuItemArm.DocComponentName = "Server";
      this.temperatureSapsToolStripMenuItemArm.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.temperatureSapsToolStripMenuItemArm.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.temperatureSapsToolStripMenuItemArm.Name = "temperatureSapsToolStripMenuItemArm";
      this.temperatureSapsToolStripMenuItemArm.One23_Category = ElteNo.One23Category.None;
      this.temperatureSapsToolStripMenuItemArm.ParameterName = "Temperature/main";
      resources.ApplyResources(this.temperatureSapsToolStripMenuItemArm, "temperatureSapsToolStripMenuItemArm");
      this.temperatureSapsToolStripMenuItemArm.Tag = "Temperature";
      // 
      // tapAndTouchSapsToolStripMenuItemArm
      // 
      this.tapAndTouchSapsToolStripMenuItemArm.ABC_Category = ElteNo.ABCCategory.Arms;
      this.tapAndTouchSapsToolStripMenuItemArm.ActionActivationType = ElteNo.ActionType.NONE;
      this.tapAndTouchSapsToolStripMenuItemArm.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.tapAndTouchSapsToolStripMenuItemArm.CustomActivateString = "";
      this.tapAndTouchSapsToolStripMenuItemArm.CustomDeactivateString = "";
      this.tapAndTouchSapsToolStripMenuItemArm.DocComponentName = "Server";
      this.tapAndTouchSapsToolStripMenuItemArm.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.tapAndTouchSapsToolStripMenuItemArm.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.tapAndTouchSapsToolStripMenuItemArm.Name = "tapAndTouchSapsToolStripMenuItemArm";
      this.tapAndTouchSapsToolStripMenuItemArm.One23_Category = ElteNo.One23Category.None;
      this.tapAndTouchSapsToolStripMenuItemArm.ParameterName = "Tap and touch/main";
      resources.ApplyResources(this.tapAndTouchSapsToolStripMenuItemArm, "tapAndTouchSapsToolStripMenuItemArm");
      this.tapAndTouchSapsToolStripMenuItemArm.Tag = "Tap and touch";
      // 
      // toolStripSeparator21
      // 
      this.toolStripSeparator21.Name = "toolStripSeparator21";
      resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
      #endregion Manikin

      #region Drugs & IVs
      // 
      // insertIVToolStripMenuItem
      // 
      this.insertIVToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.General;
      this.insertIVToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.insertIVToolStripMenuItem.Category = ElteNo.ItemCategory.Fluids;
      this.insertIVToolStripMenuItem.CustomActivateString = "";
      this.insertIVToolStripMenuItem.CustomDeactivateString = "";
      this.insertIVToolStripMenuItem.DocComponentName = "Server";
      this.insertIVToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.insertIVToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.insertIVToolStripMenuItem.Name = "insertIVToolStripMenuItem";
      this.insertIVToolStripMenuItem.One23_Category = ElteNo.One23Category.Global;
      this.insertIVToolStripMenuItem.ParameterName = "Insert IV global";
      resources.ApplyResources(this.insertIVToolStripMenuItem, "insertIVToolStripMenuItem");
      this.insertIVToolStripMenuItem.Tag = "Insert IV";
      // 
      // drugsToolStripMenuItem
      // 
      this.drugsToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.General;
      this.drugsToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.drugsToolStripMenuItem.Category = ElteNo.ItemCategory.Fluids;
      this.drugsToolStripMenuItem.CustomActivateString = "";
      this.drugsToolStripMenuItem.CustomDeactivateString = "";
      this.drugsToolStripMenuItem.DocComponentName = "Server";
      this.drugsToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.drugsToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.drugsToolStripMenuItem.Name = "drugsToolStripMenuItem";
      this.drugsToolStripMenuItem.One23_Category = ElteNo.One23Category.Global;
      this.drugsToolStripMenuItem.ParameterName = "";
      resources.ApplyResources(this.drugsToolStripMenuItem, "drugsToolStripMenuItem");
      this.drugsToolStripMenuItem.Tag = "OpenDrugsDialog";
      // 
      // flushWithSalineToolStripMenuItem
      // 
      this.flushWithSalineToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.General;
      this.flushWithSalineToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.flushWithSalineToolStripMenuItem.Category = ElteNo.ItemCategory.Fluids;
      this.flushWithSalineToolStripMenuItem.CustomActivateString = "";
      this.flushWithSalineToolStripMenuItem.CustomDeactivateString = "";
      this.flushWithSalineToolStripMenuItem.DocComponentName = "Server";
      this.flushWithSalineToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.flushWithSalineToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.flushWithSalineToolStripMenuItem.Name = "flushWithSalineToolStripMenuItem";
      this.flushWithSalineToolStripMenuItem.One23_Category = ElteNo.One23Category.Global;
      this.flushWithSalineToolStripMenuItem.ParameterName = "Flush with Saline";
      resources.ApplyResources(this.flushWithSalineToolStripMenuItem, "flushWithSalineToolStripMenuItem");
      this.flushWithSalineToolStripMenuItem.Tag = "Flush with saline";
      // 
      // toolStripSeparator6
      // 
      this.toolStripSeparator6.Name = "toolStripSeparator6";
      resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
      // 
      // sapsToolStripMenuItem33
      // 
      this.sapsToolStripMenuItem33.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.sapsToolStripMenuItem33.ActionActivationType = ElteNo.ActionType.NONE;
      this.sapsToolStripMenuItem33.Category = ElteNo.ItemCategory.BleedingOrEmbolism;
      this.sapsToolStripMenuItem33.CustomActivateString = "";
      this.sapsToolStripMenuItem33.CustomDeactivateString = "";
      this.sapsToolStripMenuItem33.DocComponentName = "Server";
      this.sapsToolStripMenuItem33.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.sapsToolStripMenuItem33.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.sapsToolStripMenuItem33.Name = "sapsToolStripMenuItem33";
      this.sapsToolStripMenuItem33.One23_Category = ElteNo.One23Category.None;
      this.sapsToolStripMenuItem33.ParameterName = "";
      resources.ApplyResources(this.sapsToolStripMenuItem33, "sapsToolStripMenuItem33");
      this.sapsToolStripMenuItem33.Tag = "StopUpperBleeding";
      // 
      // toolStripSeparator19
      // 
      this.toolStripSeparator19.Name = "toolStripSeparator19";
      resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
      // 
      // arterialBloodSampleToolStripMenuItem
      // 
      this.arterialBloodSampleToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.General;
      this.arterialBloodSampleToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.arterialBloodSampleToolStripMenuItem.Category = ElteNo.ItemCategory.Utilities;
      this.arterialBloodSampleToolStripMenuItem.CustomActivateString = "";
      this.arterialBloodSampleToolStripMenuItem.CustomDeactivateString = "";
      this.arterialBloodSampleToolStripMenuItem.DocComponentName = "Server";
      this.arterialBloodSampleToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.arterialBloodSampleToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.arterialBloodSampleToolStripMenuItem.Name = "arterialBloodSampleToolStripMenuItem";
      this.arterialBloodSampleToolStripMenuItem.One23_Category = ElteNo.One23Category.Global;
      this.arterialBloodSampleToolStripMenuItem.ParameterName = "artificialArterialBloodSample";
      resources.ApplyResources(this.arterialBloodSampleToolStripMenuItem, "arterialBloodSampleToolStripMenuItem");
      this.arterialBloodSampleToolStripMenuItem.Tag = "Arterial blood sample";
      // 
      // venousBloodSampleSapsToolStripMenuItem
      // 
      this.venousBloodSampleSapsToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.General;
      this.venousBloodSampleSapsToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.venousBloodSampleSapsToolStripMenuItem.Category = ElteNo.ItemCategory.Utilities;
      this.venousBloodSampleSapsToolStripMenuItem.CustomActivateString = "";
      this.venousBloodSampleSapsToolStripMenuItem.CustomDeactivateString = "";
      this.venousBloodSampleSapsToolStripMenuItem.DocComponentName = "Server";
      this.venousBloodSampleSapsToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.venousBloodSampleSapsToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.venousBloodSampleSapsToolStripMenuItem.Name = "venousBloodSampleSapsToolStripMenuItem";
      this.venousBloodSampleSapsToolStripMenuItem.One23_Category = ElteNo.One23Category.Global;
      this.venousBloodSampleSapsToolStripMenuItem.ParameterName = "artificialVenousBloodSample";
      resources.ApplyResources(this.venousBloodSampleSapsToolStripMenuItem, "venousBloodSampleSapsToolStripMenuItem");
      this.venousBloodSampleSapsToolStripMenuItem.Tag = "Venous blood sample";
      // 
      // bloodCultureToolStripMenuItem
      // 
      this.bloodCultureToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.General;
      this.bloodCultureToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.bloodCultureToolStripMenuItem.Category = ElteNo.ItemCategory.Utilities;
      this.bloodCultureToolStripMenuItem.CustomActivateString = "";
      this.bloodCultureToolStripMenuItem.CustomDeactivateString = "";
      this.bloodCultureToolStripMenuItem.DocComponentName = "Server";
      this.bloodCultureToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.bloodCultureToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.bloodCultureToolStripMenuItem.Name = "bloodCultureToolStripMenuItem";
      this.bloodCultureToolStripMenuItem.One23_Category = ElteNo.One23Category.Global;
      this.bloodCultureToolStripMenuItem.ParameterName = "Blood culture/main";
      resources.ApplyResources(this.bloodCultureToolStripMenuItem, "bloodCultureToolStripMenuItem");
      this.bloodCultureToolStripMenuItem.Tag = "Blood culture";
      // 
      // measureGlucoseToolStripMenuItem
      // 
      this.measureGlucoseToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.General;
      this.measureGlucoseToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.measureGlucoseToolStripMenuItem.Category = ElteNo.ItemCategory.Utilities;
      this.measureGlucoseToolStripMenuItem.CustomActivateString = "";
      this.measureGlucoseToolStripMenuItem.CustomDeactivateString = "";
      this.measureGlucoseToolStripMenuItem.DocComponentName = "Server";
      this.measureGlucoseToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.measureGlucoseToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.measureGlucoseToolStripMenuItem.Name = "measureGlucoseToolStripMenuItem";
      this.measureGlucoseToolStripMenuItem.One23_Category = ElteNo.One23Category.Global;
      this.measureGlucoseToolStripMenuItem.ParameterName = "Measure glucose/main";
      resources.ApplyResources(this.measureGlucoseToolStripMenuItem, "measureGlucoseToolStripMenuItem");
      this.measureGlucoseToolStripMenuItem.Tag = "Measure glucose";
      // 
      // troponinLevelToolStripMenuItem
      // 
      this.troponinLevelToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.General;
      this.troponinLevelToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.troponinLevelToolStripMenuItem.Category = ElteNo.ItemCategory.Utilities;
      this.troponinLevelToolStripMenuItem.CustomActivateString = "";
      this.troponinLevelToolStripMenuItem.CustomDeactivateString = "";
      this.troponinLevelToolStripMenuItem.DocComponentName = "Server";
      this.troponinLevelToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.troponinLevelToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.troponinLevelToolStripMenuItem.Name = "troponinLevelToolStripMenuItem";
      this.troponinLevelToolStripMenuItem.One23_Category = ElteNo.One23Category.Global;
      this.troponinLevelToolStripMenuItem.ParameterName = "Troponin test/main";
      resources.ApplyResources(this.troponinLevelToolStripMenuItem, "troponinLevelToolStripMenuItem");
      this.troponinLevelToolStripMenuItem.Tag = "Troponin test";
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
      #endregion

      #region Auto SAPS
      // 
      // automaticSapsToolStripMenuItem
      //
      this.automaticSapsToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Arms;
      this.automaticSapsToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.automaticSapsToolStripMenuItem.Category = ElteNo.ItemCategory.CommonMenu;
      this.automaticSapsToolStripMenuItem.CustomActivateString = "";
      this.automaticSapsToolStripMenuItem.CustomDeactivateString = "";
      this.automaticSapsToolStripMenuItem.DocComponentName = "Server";
      this.automaticSapsToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.automaticSapsToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.automaticSapsToolStripMenuItem.DropDown = this.ArmAutoMenu;
      this.automaticSapsToolStripMenuItem.Name = "automaticSapsToolStripMenuItem";
      this.automaticSapsToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.automaticSapsToolStripMenuItem.ParameterName = "";
      resources.ApplyResources(this.automaticSapsToolStripMenuItem, "automaticSapsToolStripMenuItem");
      // 
      // ArmAutoMenu
      // 
      resources.ApplyResources(this.ArmAutoMenu, "ArmAutoMenu");
      this.ArmAutoMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.sapsToolStripMenuItem2,
                this.sapsToolStripMenuItem29,
                this.sapsToolStripMenuItem27,
                this.bloodPressureToolStripMenuItem,
                this.mesureNIBPSapsToolStripMenuItem,
                this.setUpAutomaticNIBPToolStripMenuItem});
      this.ArmAutoMenu.MinimumSize = new System.Drawing.Size(260, 0);
      this.ArmAutoMenu.Name = "ArmAutoMenu";
      this.ArmAutoMenu.OwnerItem = this.sapsToolStripMenuItem14;
      // 
      // sapsToolStripMenuItem2
      // 
      this.sapsToolStripMenuItem2.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.sapsToolStripMenuItem2.ActionActivationType = ElteNo.ActionType.NONE;
      this.sapsToolStripMenuItem2.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.sapsToolStripMenuItem2.CustomActivateString = "";
      this.sapsToolStripMenuItem2.CustomDeactivateString = "";
      this.sapsToolStripMenuItem2.DocComponentName = "Server";
      this.sapsToolStripMenuItem2.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.sapsToolStripMenuItem2.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.sapsToolStripMenuItem2.Name = "sapsToolStripMenuItem2";
      this.sapsToolStripMenuItem2.One23_Category = ElteNo.One23Category.None;
      this.sapsToolStripMenuItem2.ParameterName = "Check pulse/main";
      resources.ApplyResources(this.sapsToolStripMenuItem2, "sapsToolStripMenuItem2");
      this.sapsToolStripMenuItem2.Tag = "Check pulse";
      // 
      // sapsToolStripMenuItem29
      // 
      this.sapsToolStripMenuItem29.ABC_Category = ElteNo.ABCCategory.Breathing;
      this.sapsToolStripMenuItem29.ActionActivationType = ElteNo.ActionType.GUI_Action;
      this.sapsToolStripMenuItem29.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.sapsToolStripMenuItem29.CustomActivateString = "";
      this.sapsToolStripMenuItem29.CustomDeactivateString = "";
      this.sapsToolStripMenuItem29.DocComponentName = "Server";
      this.sapsToolStripMenuItem29.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.sapsToolStripMenuItem29.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.sapsToolStripMenuItem29.Name = "sapsToolStripMenuItem29";
      this.sapsToolStripMenuItem29.One23_Category = ElteNo.One23Category.None;
      this.sapsToolStripMenuItem29.ParameterName = "spo2SensorAttachGui";
      resources.ApplyResources(this.sapsToolStripMenuItem29, "sapsToolStripMenuItem29");
      this.sapsToolStripMenuItem29.Tag = "Attach pulse oximeter";
      // 
      // sapsToolStripMenuItem27
      // 
      this.sapsToolStripMenuItem27.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.sapsToolStripMenuItem27.ActionActivationType = ElteNo.ActionType.GUI_Action;
      this.sapsToolStripMenuItem27.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.sapsToolStripMenuItem27.CustomActivateString = "";
      this.sapsToolStripMenuItem27.CustomDeactivateString = "";
      this.sapsToolStripMenuItem27.DocComponentName = "Server";
      this.sapsToolStripMenuItem27.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.sapsToolStripMenuItem27.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.sapsToolStripMenuItem27.Name = "sapsToolStripMenuItem27";
      this.sapsToolStripMenuItem27.One23_Category = ElteNo.One23Category.None;
      this.sapsToolStripMenuItem27.ParameterName = "abpSensor";
      resources.ApplyResources(this.sapsToolStripMenuItem27, "sapsToolStripMenuItem27");
      this.sapsToolStripMenuItem27.Tag = "Attach ABP sensor";
      // 
      // bloodPressureToolStripMenuItem
      // 
      this.bloodPressureToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.bloodPressureToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.bloodPressureToolStripMenuItem.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.bloodPressureToolStripMenuItem.CustomActivateString = "";
      this.bloodPressureToolStripMenuItem.CustomDeactivateString = "";
      this.bloodPressureToolStripMenuItem.DocComponentName = "Server";
      this.bloodPressureToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.bloodPressureToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.bloodPressureToolStripMenuItem.Name = "bloodPressureToolStripMenuItem";
      this.bloodPressureToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.bloodPressureToolStripMenuItem.ParameterName = "Blood pressure/auscilatory/main";
      resources.ApplyResources(this.bloodPressureToolStripMenuItem, "bloodPressureToolStripMenuItem");
      this.bloodPressureToolStripMenuItem.Tag = "Blood pressure";
      // 
      // mesureNIBPSapsToolStripMenuItem
      // 
      this.mesureNIBPSapsToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.mesureNIBPSapsToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.mesureNIBPSapsToolStripMenuItem.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.mesureNIBPSapsToolStripMenuItem.CustomActivateString = "";
      this.mesureNIBPSapsToolStripMenuItem.CustomDeactivateString = "";
      this.mesureNIBPSapsToolStripMenuItem.DocComponentName = "Server";
      this.mesureNIBPSapsToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.mesureNIBPSapsToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.mesureNIBPSapsToolStripMenuItem.Name = "mesureNIBPSapsToolStripMenuItem";
      this.mesureNIBPSapsToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.mesureNIBPSapsToolStripMenuItem.ParameterName = "nbpMeasuring";
      resources.ApplyResources(this.mesureNIBPSapsToolStripMenuItem, "mesureNIBPSapsToolStripMenuItem");
      this.mesureNIBPSapsToolStripMenuItem.Tag = "Measure NIBP";
      // 
      // setUpAutomaticNIBPToolStripMenuItem
      // 
      this.setUpAutomaticNIBPToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.setUpAutomaticNIBPToolStripMenuItem.ActionActivationType = ElteNo.ActionType.BINARY_STATUSLOCKED;
      this.setUpAutomaticNIBPToolStripMenuItem.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.setUpAutomaticNIBPToolStripMenuItem.CustomActivateString = "";
      this.setUpAutomaticNIBPToolStripMenuItem.CustomDeactivateString = "";
      this.setUpAutomaticNIBPToolStripMenuItem.DocComponentName = "Server";
      this.setUpAutomaticNIBPToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.setUpAutomaticNIBPToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.setUpAutomaticNIBPToolStripMenuItem.Name = "setUpAutomaticNIBPToolStripMenuItem";
      this.setUpAutomaticNIBPToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.setUpAutomaticNIBPToolStripMenuItem.ParameterName = "nbpAutoModus";
      resources.ApplyResources(this.setUpAutomaticNIBPToolStripMenuItem, "setUpAutomaticNIBPToolStripMenuItem");
      this.setUpAutomaticNIBPToolStripMenuItem.Tag = "Set up automatic NIBP";
      // 
      // sapsToolStripMenuItem14
      // 
      this.sapsToolStripMenuItem14.ABC_Category = ElteNo.ABCCategory.Arms;
      this.sapsToolStripMenuItem14.ActionActivationType = ElteNo.ActionType.NONE;
      this.sapsToolStripMenuItem14.Category = ElteNo.ItemCategory.CommonMenu;
      this.sapsToolStripMenuItem14.CustomActivateString = "";
      this.sapsToolStripMenuItem14.CustomDeactivateString = "";
      this.sapsToolStripMenuItem14.DocComponentName = "Server";
      this.sapsToolStripMenuItem14.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.sapsToolStripMenuItem14.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.sapsToolStripMenuItem14.DropDown = this.ArmAutoMenu;
      resources.ApplyResources(this.sapsToolStripMenuItem14, "sapsToolStripMenuItem14");
      this.sapsToolStripMenuItem14.Name = "sapsToolStripMenuItem14";
      this.sapsToolStripMenuItem14.One23_Category = ElteNo.One23Category.None;
      this.sapsToolStripMenuItem14.ParameterName = "";
      // 
      // TorsoMenu
      // 
      resources.ApplyResources(this.TorsoMenu, "TorsoMenu");
      this.TorsoMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.sapsHeadingMenuItem5,
                this.sternalRubToolStripMenuItem,
                this.tapAndTouchSapsToolStripMenuItemTorso,
                this.checkBreathingToolStripMenuItemTorso,
                this.sapsToolStripMenuItem21,
                this.auscultateAndPerformPercussionToolStripMenuItem,
                this.checkTheSkinToolStripMenuItem3,
                this.attachElectrodesSapsToolStripMenuItem,
                this.checkElectrodesToolStripMenuItem,
                this.headtotoeExaminationToolStripMenuItemTorso,
                this.toolStripSeparator20,
                this.sapsToolStripMenuItem58,
                this.sapsToolStripMenuItem56,
                this.sapsToolStripMenuItem57,
                this.toolStripSeparator29,
                this.chestTubeLeftToolStripMenuItem,
                this.chestTubeRightSapsToolStripMenuItem,
                this.valsalvaManeuverToolStripMenuItem,
                this.pericardicentesisToolStripMenuItem,
                this.toolStripSeparator32,
                this.automaticEventsToolStripMenuItem});
      this.TorsoMenu.MinimumSize = new System.Drawing.Size(260, 0);
      this.TorsoMenu.Name = "TorsoMenu";
      this.TorsoMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuItemClicked);
      // 
      // sapsHeadingMenuItem5
      // 
      this.sapsHeadingMenuItem5.BackColor = System.Drawing.Color.LightGray;
      resources.ApplyResources(this.sapsHeadingMenuItem5, "sapsHeadingMenuItem5");
      this.sapsHeadingMenuItem5.Name = "sapsHeadingMenuItem5";
      // 
      // sternalRubToolStripMenuItem
      // 
      this.sternalRubToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Arms;
      this.sternalRubToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.sternalRubToolStripMenuItem.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.sternalRubToolStripMenuItem.CustomActivateString = "";
      this.sternalRubToolStripMenuItem.CustomDeactivateString = "";
      this.sternalRubToolStripMenuItem.DocComponentName = "Server";
      this.sternalRubToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.sternalRubToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.sternalRubToolStripMenuItem.Name = "sternalRubToolStripMenuItem";
      this.sternalRubToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.sternalRubToolStripMenuItem.ParameterName = "Sternal rub/main";
      resources.ApplyResources(this.sternalRubToolStripMenuItem, "sternalRubToolStripMenuItem");
      this.sternalRubToolStripMenuItem.Tag = "Sternal Rub";
      // 
      // tapAndTouchSapsToolStripMenuItem
      // 
      this.tapAndTouchSapsToolStripMenuItemTorso.ABC_Category = ElteNo.ABCCategory.Arms;
      this.tapAndTouchSapsToolStripMenuItemTorso.ActionActivationType = ElteNo.ActionType.NONE;
      this.tapAndTouchSapsToolStripMenuItemTorso.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.tapAndTouchSapsToolStripMenuItemTorso.CustomActivateString = "";
      this.tapAndTouchSapsToolStripMenuItemTorso.CustomDeactivateString = "";
      this.tapAndTouchSapsToolStripMenuItemTorso.DocComponentName = "Server";
      this.tapAndTouchSapsToolStripMenuItemTorso.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.tapAndTouchSapsToolStripMenuItemTorso.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.tapAndTouchSapsToolStripMenuItemTorso.Name = "tapAndTouchSapsToolStripMenuItemTorso";
      this.tapAndTouchSapsToolStripMenuItemTorso.One23_Category = ElteNo.One23Category.None;
      this.tapAndTouchSapsToolStripMenuItemTorso.ParameterName = "Tap and touch/main";
      resources.ApplyResources(this.tapAndTouchSapsToolStripMenuItemTorso, "tapAndTouchSapsToolStripMenuItemTorso");
      this.tapAndTouchSapsToolStripMenuItemTorso.Tag = "Tap and touch";
      // 
      // checkBreathingToolStripMenuItemTorso
      // 
      this.checkBreathingToolStripMenuItemTorso.ABC_Category = ElteNo.ABCCategory.Breathing;
      this.checkBreathingToolStripMenuItemTorso.ActionActivationType = ElteNo.ActionType.NONE;
      this.checkBreathingToolStripMenuItemTorso.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.checkBreathingToolStripMenuItemTorso.CustomActivateString = "";
      this.checkBreathingToolStripMenuItemTorso.CustomDeactivateString = "";
      this.checkBreathingToolStripMenuItemTorso.DocComponentName = "Server";
      this.checkBreathingToolStripMenuItemTorso.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.checkBreathingToolStripMenuItemTorso.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.checkBreathingToolStripMenuItemTorso.Name = "checkBreathingToolStripMenuItemTorso";
      this.checkBreathingToolStripMenuItemTorso.One23_Category = ElteNo.One23Category.None;
      this.checkBreathingToolStripMenuItemTorso.ParameterName = "Check breathing/main";
      resources.ApplyResources(this.checkBreathingToolStripMenuItemTorso, "checkBreathingToolStripMenuItemTorso");
      this.checkBreathingToolStripMenuItemTorso.Tag = "Check breathing";
      // 
      // sapsToolStripMenuItem21
      // 
      this.sapsToolStripMenuItem21.ABC_Category = ElteNo.ABCCategory.Breathing;
      this.sapsToolStripMenuItem21.ActionActivationType = ElteNo.ActionType.NONE;
      this.sapsToolStripMenuItem21.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.sapsToolStripMenuItem21.CustomActivateString = "";
      this.sapsToolStripMenuItem21.CustomDeactivateString = "";
      this.sapsToolStripMenuItem21.DocComponentName = "Server";
      this.sapsToolStripMenuItem21.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.sapsToolStripMenuItem21.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.sapsToolStripMenuItem21.Name = "sapsToolStripMenuItem21";
      this.sapsToolStripMenuItem21.One23_Category = ElteNo.One23Category.None;
      this.sapsToolStripMenuItem21.ParameterName = "Auscultate lungs/main";
      resources.ApplyResources(this.sapsToolStripMenuItem21, "sapsToolStripMenuItem21");
      this.sapsToolStripMenuItem21.Tag = "Auscultate lungs";
      // 
      // auscultateAndPerformPercussionToolStripMenuItem
      // 
      this.auscultateAndPerformPercussionToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.auscultateAndPerformPercussionToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.auscultateAndPerformPercussionToolStripMenuItem.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.auscultateAndPerformPercussionToolStripMenuItem.CustomActivateString = "";
      this.auscultateAndPerformPercussionToolStripMenuItem.CustomDeactivateString = "";
      this.auscultateAndPerformPercussionToolStripMenuItem.DocComponentName = "Server";
      this.auscultateAndPerformPercussionToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.auscultateAndPerformPercussionToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.auscultateAndPerformPercussionToolStripMenuItem.Name = "auscultateAndPerformPercussionToolStripMenuItem";
      this.auscultateAndPerformPercussionToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.auscultateAndPerformPercussionToolStripMenuItem.ParameterName = "Auscultate heart/main";
      resources.ApplyResources(this.auscultateAndPerformPercussionToolStripMenuItem, "auscultateAndPerformPercussionToolStripMenuItem");
      this.auscultateAndPerformPercussionToolStripMenuItem.Tag = "Auscultate heart";
      // 
      // checkTheSkinToolStripMenuItem3
      // 
      this.checkTheSkinToolStripMenuItem3.ABC_Category = ElteNo.ABCCategory.Exposure;
      this.checkTheSkinToolStripMenuItem3.ActionActivationType = ElteNo.ActionType.NONE;
      this.checkTheSkinToolStripMenuItem3.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.checkTheSkinToolStripMenuItem3.CustomActivateString = "";
      this.checkTheSkinToolStripMenuItem3.CustomDeactivateString = "";
      this.checkTheSkinToolStripMenuItem3.DocComponentName = "Server";
      this.checkTheSkinToolStripMenuItem3.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.checkTheSkinToolStripMenuItem3.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.checkTheSkinToolStripMenuItem3.Name = "checkTheSkinToolStripMenuItem3";
      this.checkTheSkinToolStripMenuItem3.One23_Category = ElteNo.One23Category.None;
      this.checkTheSkinToolStripMenuItem3.ParameterName = "Check skin/main";
      resources.ApplyResources(this.checkTheSkinToolStripMenuItem3, "checkTheSkinToolStripMenuItem3");
      this.checkTheSkinToolStripMenuItem3.Tag = "Check the skin";
      // 
      // attachElectrodesSapsToolStripMenuItem
      // 
      this.attachElectrodesSapsToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.attachElectrodesSapsToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.attachElectrodesSapsToolStripMenuItem.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.attachElectrodesSapsToolStripMenuItem.CustomActivateString = "";
      this.attachElectrodesSapsToolStripMenuItem.CustomDeactivateString = "";
      this.attachElectrodesSapsToolStripMenuItem.DocComponentName = "Server";
      this.attachElectrodesSapsToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.attachElectrodesSapsToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.attachElectrodesSapsToolStripMenuItem.Name = "attachElectrodesSapsToolStripMenuItem";
      this.attachElectrodesSapsToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.attachElectrodesSapsToolStripMenuItem.ParameterName = "Attach shock electrodes";
      resources.ApplyResources(this.attachElectrodesSapsToolStripMenuItem, "attachElectrodesSapsToolStripMenuItem");
      this.attachElectrodesSapsToolStripMenuItem.Tag = "Attach shock electrodes";
      // 
      // checkElectrodesToolStripMenuItem
      // 
      this.checkElectrodesToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.checkElectrodesToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.checkElectrodesToolStripMenuItem.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.checkElectrodesToolStripMenuItem.CustomActivateString = "";
      this.checkElectrodesToolStripMenuItem.CustomDeactivateString = "";
      this.checkElectrodesToolStripMenuItem.DocComponentName = "Server";
      this.checkElectrodesToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.checkElectrodesToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.checkElectrodesToolStripMenuItem.Name = "checkElectrodesToolStripMenuItem";
      this.checkElectrodesToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.checkElectrodesToolStripMenuItem.ParameterName = "Check the ECG electrodes/main";
      resources.ApplyResources(this.checkElectrodesToolStripMenuItem, "checkElectrodesToolStripMenuItem");
      this.checkElectrodesToolStripMenuItem.Tag = "Check electrodes";
      // 
      // headtotoeExaminationToolStripMenuItem
      // 
      this.headtotoeExaminationToolStripMenuItemTorso.ABC_Category = ElteNo.ABCCategory.Exposure;
      this.headtotoeExaminationToolStripMenuItemTorso.ActionActivationType = ElteNo.ActionType.NONE;
      this.headtotoeExaminationToolStripMenuItemTorso.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.headtotoeExaminationToolStripMenuItemTorso.CustomActivateString = "";
      this.headtotoeExaminationToolStripMenuItemTorso.CustomDeactivateString = "";
      this.headtotoeExaminationToolStripMenuItemTorso.DocComponentName = "Server";
      this.headtotoeExaminationToolStripMenuItemTorso.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.headtotoeExaminationToolStripMenuItemTorso.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.headtotoeExaminationToolStripMenuItemTorso.Name = "headtotoeExaminationToolStripMenuItemTorso";
      this.headtotoeExaminationToolStripMenuItemTorso.One23_Category = ElteNo.One23Category.None;
      this.headtotoeExaminationToolStripMenuItemTorso.ParameterName = "Head-to-toe examination/main";
      resources.ApplyResources(this.headtotoeExaminationToolStripMenuItemTorso, "headtotoeExaminationToolStripMenuItemTorso");
      this.headtotoeExaminationToolStripMenuItemTorso.Tag = "Head-to-toe examination";
      // 
      // toolStripSeparator20
      // 
      this.toolStripSeparator20.Name = "toolStripSeparator20";
      resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
      // 
      // sapsToolStripMenuItem58
      // 
      this.sapsToolStripMenuItem58.ABC_Category = ElteNo.ABCCategory.General;
      this.sapsToolStripMenuItem58.ActionActivationType = ElteNo.ActionType.NONE;
      this.sapsToolStripMenuItem58.Category = ElteNo.ItemCategory.Fluids;
      this.sapsToolStripMenuItem58.CustomActivateString = "";
      this.sapsToolStripMenuItem58.CustomDeactivateString = "";
      this.sapsToolStripMenuItem58.DocComponentName = "Server";
      this.sapsToolStripMenuItem58.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.sapsToolStripMenuItem58.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.sapsToolStripMenuItem58.Name = "sapsToolStripMenuItem58";
      this.sapsToolStripMenuItem58.One23_Category = ElteNo.One23Category.Global;
      this.sapsToolStripMenuItem58.ParameterName = "Insert IO global";
      resources.ApplyResources(this.sapsToolStripMenuItem58, "sapsToolStripMenuItem58");
      this.sapsToolStripMenuItem58.Tag = "Insert IO";
      // 
      // sapsToolStripMenuItem56
      // 
      this.sapsToolStripMenuItem56.ABC_Category = ElteNo.ABCCategory.General;
      this.sapsToolStripMenuItem56.ActionActivationType = ElteNo.ActionType.NONE;
      this.sapsToolStripMenuItem56.Category = ElteNo.ItemCategory.Fluids;
      this.sapsToolStripMenuItem56.CustomActivateString = "";
      this.sapsToolStripMenuItem56.CustomDeactivateString = "";
      this.sapsToolStripMenuItem56.DocComponentName = "Server";
      this.sapsToolStripMenuItem56.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.sapsToolStripMenuItem56.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.sapsToolStripMenuItem56.Name = "sapsToolStripMenuItem56";
      this.sapsToolStripMenuItem56.One23_Category = ElteNo.One23Category.Global;
      this.sapsToolStripMenuItem56.ParameterName = "";
      resources.ApplyResources(this.sapsToolStripMenuItem56, "sapsToolStripMenuItem56");
      this.sapsToolStripMenuItem56.Tag = "OpenDrugsDialog";
      // 
      // sapsToolStripMenuItem57
      // 
      this.sapsToolStripMenuItem57.ABC_Category = ElteNo.ABCCategory.General;
      this.sapsToolStripMenuItem57.ActionActivationType = ElteNo.ActionType.NONE;
      this.sapsToolStripMenuItem57.Category = ElteNo.ItemCategory.Fluids;
      this.sapsToolStripMenuItem57.CustomActivateString = "";
      this.sapsToolStripMenuItem57.CustomDeactivateString = "";
      this.sapsToolStripMenuItem57.DocComponentName = "Server";
      this.sapsToolStripMenuItem57.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.sapsToolStripMenuItem57.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.sapsToolStripMenuItem57.Name = "sapsToolStripMenuItem57";
      this.sapsToolStripMenuItem57.One23_Category = ElteNo.One23Category.Global;
      this.sapsToolStripMenuItem57.ParameterName = "Flush with Saline";
      resources.ApplyResources(this.sapsToolStripMenuItem57, "sapsToolStripMenuItem57");
      this.sapsToolStripMenuItem57.Tag = "Flush with saline";
      // 
      // toolStripSeparator29
      // 
      this.toolStripSeparator29.Name = "toolStripSeparator29";
      resources.ApplyResources(this.toolStripSeparator29, "toolStripSeparator29");
      // 
      // chestTubeLeftToolStripMenuItem
      // 
      this.chestTubeLeftToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Breathing;
      this.chestTubeLeftToolStripMenuItem.ActionActivationType = ElteNo.ActionType.GUI_Action;
      this.chestTubeLeftToolStripMenuItem.Category = ElteNo.ItemCategory.BleedingOrEmbolism;
      this.chestTubeLeftToolStripMenuItem.CustomActivateString = "";
      this.chestTubeLeftToolStripMenuItem.CustomDeactivateString = "";
      this.chestTubeLeftToolStripMenuItem.DocComponentName = "Server";
      this.chestTubeLeftToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.chestTubeLeftToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.chestTubeLeftToolStripMenuItem.Name = "chestTubeLeftToolStripMenuItem";
      this.chestTubeLeftToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.chestTubeLeftToolStripMenuItem.ParameterName = "Chest tube left sided/main";
      resources.ApplyResources(this.chestTubeLeftToolStripMenuItem, "chestTubeLeftToolStripMenuItem");
      this.chestTubeLeftToolStripMenuItem.Tag = "Chest tube left sided";
      // 
      // chestTubeRightSapsToolStripMenuItem
      // 
      this.chestTubeRightSapsToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Breathing;
      this.chestTubeRightSapsToolStripMenuItem.ActionActivationType = ElteNo.ActionType.GUI_Action;
      this.chestTubeRightSapsToolStripMenuItem.Category = ElteNo.ItemCategory.BleedingOrEmbolism;
      this.chestTubeRightSapsToolStripMenuItem.CustomActivateString = "";
      this.chestTubeRightSapsToolStripMenuItem.CustomDeactivateString = "";
      this.chestTubeRightSapsToolStripMenuItem.DocComponentName = "Server";
      this.chestTubeRightSapsToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.chestTubeRightSapsToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.chestTubeRightSapsToolStripMenuItem.Name = "chestTubeRightSapsToolStripMenuItem";
      this.chestTubeRightSapsToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.chestTubeRightSapsToolStripMenuItem.ParameterName = "Chest tube right sided/main";
      resources.ApplyResources(this.chestTubeRightSapsToolStripMenuItem, "chestTubeRightSapsToolStripMenuItem");
      this.chestTubeRightSapsToolStripMenuItem.Tag = "Chest tube right sided";
      // 
      // valsalvaManeuverToolStripMenuItem
      // 
      this.valsalvaManeuverToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.valsalvaManeuverToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.valsalvaManeuverToolStripMenuItem.Category = ElteNo.ItemCategory.BleedingOrEmbolism;
      this.valsalvaManeuverToolStripMenuItem.CustomActivateString = "";
      this.valsalvaManeuverToolStripMenuItem.CustomDeactivateString = "";
      this.valsalvaManeuverToolStripMenuItem.DocComponentName = "Server";
      this.valsalvaManeuverToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.valsalvaManeuverToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.valsalvaManeuverToolStripMenuItem.Name = "valsalvaManeuverToolStripMenuItem";
      this.valsalvaManeuverToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.valsalvaManeuverToolStripMenuItem.ParameterName = "Valsalva maneuver";
      resources.ApplyResources(this.valsalvaManeuverToolStripMenuItem, "valsalvaManeuverToolStripMenuItem");
      this.valsalvaManeuverToolStripMenuItem.Tag = "Valsalva maneuver";
      // 
      // pericardicentesisToolStripMenuItem
      // 
      this.pericardicentesisToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.pericardicentesisToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.pericardicentesisToolStripMenuItem.Category = ElteNo.ItemCategory.BleedingOrEmbolism;
      this.pericardicentesisToolStripMenuItem.CustomActivateString = "";
      this.pericardicentesisToolStripMenuItem.CustomDeactivateString = "";
      this.pericardicentesisToolStripMenuItem.DocComponentName = "Server";
      this.pericardicentesisToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.pericardicentesisToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.pericardicentesisToolStripMenuItem.Name = "pericardicentesisToolStripMenuItem";
      this.pericardicentesisToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.pericardicentesisToolStripMenuItem.ParameterName = "Pericardiocentesis/main";
      resources.ApplyResources(this.pericardicentesisToolStripMenuItem, "pericardicentesisToolStripMenuItem");
      this.pericardicentesisToolStripMenuItem.Tag = "Pericardiocentesis";
      // 
      // toolStripSeparator32
      // 
      this.toolStripSeparator32.Name = "toolStripSeparator32";
      resources.ApplyResources(this.toolStripSeparator32, "toolStripSeparator32");
      // 
      // automaticEventsToolStripMenuItem
      // 
      this.automaticEventsToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Arms;
      this.automaticEventsToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.automaticEventsToolStripMenuItem.Category = ElteNo.ItemCategory.CommonMenu;
      this.automaticEventsToolStripMenuItem.CustomActivateString = "";
      this.automaticEventsToolStripMenuItem.CustomDeactivateString = "";
      this.automaticEventsToolStripMenuItem.DocComponentName = "Server";
      this.automaticEventsToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.automaticEventsToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.automaticEventsToolStripMenuItem.DropDown = this.TorsoAutoMenu;
      this.automaticEventsToolStripMenuItem.Name = "automaticEventsToolStripMenuItem";
      this.automaticEventsToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.automaticEventsToolStripMenuItem.ParameterName = "";
      resources.ApplyResources(this.automaticEventsToolStripMenuItem, "automaticEventsToolStripMenuItem");
      this.automaticEventsToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuItemClicked);
      // 
      // TorsoAutoMenu
      // 
      resources.ApplyResources(this.TorsoAutoMenu, "TorsoAutoMenu");
      this.TorsoAutoMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.attach3leadEcgToolStripMenuItem,
                this.attach12leadEcgToolStripMenuItem,
                this.sapsToolStripMenuItem24,
                this.sapsToolStripMenuItem22,
                this.toolStripSeparator22,
                this.precordialThumpToolStripMenuItem,
                this.useDefibrillatorToolStripMenuItem1,
                this.usePacerToolStripMenuItem,
                this.pacingCaptureSapsToolStripMenuItem,
                this.chestCompressionsOnlyToolStripMenuItem,
                this.sapsToolStripMenuItem46,
                this.needleDecompressionToolStripMenuItem});
      this.TorsoAutoMenu.MinimumSize = new System.Drawing.Size(260, 0);
      this.TorsoAutoMenu.Name = "TorsoAutoMenu";
      this.TorsoAutoMenu.OwnerItem = this.automaticEventsToolStripMenuItem;
      // 
      // attach3leadEcgToolStripMenuItem
      // 
      this.attach3leadEcgToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.attach3leadEcgToolStripMenuItem.ActionActivationType = ElteNo.ActionType.GUI_Action;
      this.attach3leadEcgToolStripMenuItem.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.attach3leadEcgToolStripMenuItem.CustomActivateString = "";
      this.attach3leadEcgToolStripMenuItem.CustomDeactivateString = "";
      this.attach3leadEcgToolStripMenuItem.DocComponentName = "Server";
      this.attach3leadEcgToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.attach3leadEcgToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.attach3leadEcgToolStripMenuItem.Name = "attach3leadEcgToolStripMenuItem";
      this.attach3leadEcgToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.attach3leadEcgToolStripMenuItem.ParameterName = "Attach 3-lead ECG";
      resources.ApplyResources(this.attach3leadEcgToolStripMenuItem, "attach3leadEcgToolStripMenuItem");
      this.attach3leadEcgToolStripMenuItem.Tag = "Attach 3-lead ecg";
      // 
      // attach12leadEcgToolStripMenuItem
      // 
      this.attach12leadEcgToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.attach12leadEcgToolStripMenuItem.ActionActivationType = ElteNo.ActionType.GUI_Action;
      this.attach12leadEcgToolStripMenuItem.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.attach12leadEcgToolStripMenuItem.CustomActivateString = "";
      this.attach12leadEcgToolStripMenuItem.CustomDeactivateString = "";
      this.attach12leadEcgToolStripMenuItem.DocComponentName = "Server";
      this.attach12leadEcgToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.attach12leadEcgToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.attach12leadEcgToolStripMenuItem.Name = "attach12leadEcgToolStripMenuItem";
      this.attach12leadEcgToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.attach12leadEcgToolStripMenuItem.ParameterName = "Attach 12-lead ECG";
      resources.ApplyResources(this.attach12leadEcgToolStripMenuItem, "attach12leadEcgToolStripMenuItem");
      this.attach12leadEcgToolStripMenuItem.Tag = "Attach 12-lead ecg";
      // 
      // sapsToolStripMenuItem24
      // 
      this.sapsToolStripMenuItem24.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.sapsToolStripMenuItem24.ActionActivationType = ElteNo.ActionType.GUI_Action;
      this.sapsToolStripMenuItem24.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.sapsToolStripMenuItem24.CustomActivateString = "";
      this.sapsToolStripMenuItem24.CustomDeactivateString = "";
      this.sapsToolStripMenuItem24.DocComponentName = "Server";
      this.sapsToolStripMenuItem24.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.sapsToolStripMenuItem24.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.sapsToolStripMenuItem24.Name = "sapsToolStripMenuItem24";
      this.sapsToolStripMenuItem24.One23_Category = ElteNo.One23Category.None;
      this.sapsToolStripMenuItem24.ParameterName = "papSensor";
      resources.ApplyResources(this.sapsToolStripMenuItem24, "sapsToolStripMenuItem24");
      this.sapsToolStripMenuItem24.Tag = "Attach PAP sensor";
      // 
      // sapsToolStripMenuItem22
      // 
      this.sapsToolStripMenuItem22.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.sapsToolStripMenuItem22.ActionActivationType = ElteNo.ActionType.GUI_Action;
      this.sapsToolStripMenuItem22.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.sapsToolStripMenuItem22.CustomActivateString = "";
      this.sapsToolStripMenuItem22.CustomDeactivateString = "";
      this.sapsToolStripMenuItem22.DocComponentName = "Server";
      this.sapsToolStripMenuItem22.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.sapsToolStripMenuItem22.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.sapsToolStripMenuItem22.Name = "sapsToolStripMenuItem22";
      this.sapsToolStripMenuItem22.One23_Category = ElteNo.One23Category.None;
      this.sapsToolStripMenuItem22.ParameterName = "cvpSensor";
      resources.ApplyResources(this.sapsToolStripMenuItem22, "sapsToolStripMenuItem22");
      this.sapsToolStripMenuItem22.Tag = "Attach CVP sensor";
      // 
      // toolStripSeparator22
      // 
      this.toolStripSeparator22.Name = "toolStripSeparator22";
      resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
      // 
      // precordialThumpToolStripMenuItem
      // 
      this.precordialThumpToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.precordialThumpToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.precordialThumpToolStripMenuItem.Category = ElteNo.ItemCategory.BleedingOrEmbolism;
      this.precordialThumpToolStripMenuItem.CustomActivateString = "";
      this.precordialThumpToolStripMenuItem.CustomDeactivateString = "";
      this.precordialThumpToolStripMenuItem.DocComponentName = "Server";
      this.precordialThumpToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.precordialThumpToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.precordialThumpToolStripMenuItem.Name = "precordialThumpToolStripMenuItem";
      this.precordialThumpToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.precordialThumpToolStripMenuItem.ParameterName = "Precordial thump/main";
      resources.ApplyResources(this.precordialThumpToolStripMenuItem, "precordialThumpToolStripMenuItem");
      this.precordialThumpToolStripMenuItem.Tag = "Precordial thump";
      // 
      // useDefibrillatorToolStripMenuItem1
      // 
      this.useDefibrillatorToolStripMenuItem1.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.useDefibrillatorToolStripMenuItem1.ActionActivationType = ElteNo.ActionType.NONE;
      this.useDefibrillatorToolStripMenuItem1.Category = ElteNo.ItemCategory.BleedingOrEmbolism;
      this.useDefibrillatorToolStripMenuItem1.CustomActivateString = "";
      this.useDefibrillatorToolStripMenuItem1.CustomDeactivateString = "";
      this.useDefibrillatorToolStripMenuItem1.DocComponentName = "Server";
      this.useDefibrillatorToolStripMenuItem1.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.useDefibrillatorToolStripMenuItem1.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.useDefibrillatorToolStripMenuItem1.Name = "useDefibrillatorToolStripMenuItem1";
      this.useDefibrillatorToolStripMenuItem1.One23_Category = ElteNo.One23Category.None;
      this.useDefibrillatorToolStripMenuItem1.ParameterName = "Artificial Defib performed";
      resources.ApplyResources(this.useDefibrillatorToolStripMenuItem1, "useDefibrillatorToolStripMenuItem1");
      this.useDefibrillatorToolStripMenuItem1.Tag = "Use defibrillator";
      // 
      // usePacerToolStripMenuItem
      // 
      this.usePacerToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.usePacerToolStripMenuItem.ActionActivationType = ElteNo.ActionType.CONTINUOUS;
      this.usePacerToolStripMenuItem.Category = ElteNo.ItemCategory.BleedingOrEmbolism;
      this.usePacerToolStripMenuItem.CustomActivateString = "";
      this.usePacerToolStripMenuItem.CustomDeactivateString = "";
      this.usePacerToolStripMenuItem.DocComponentName = "Server";
      this.usePacerToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.usePacerToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.usePacerToolStripMenuItem.Name = "usePacerToolStripMenuItem";
      this.usePacerToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.usePacerToolStripMenuItem.ParameterName = "MM artificial Pacing";
      resources.ApplyResources(this.usePacerToolStripMenuItem, "usePacerToolStripMenuItem");
      this.usePacerToolStripMenuItem.Tag = "Pacing";
      // 
      // pacingCaptureSapsToolStripMenuItem
      // 
      this.pacingCaptureSapsToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.pacingCaptureSapsToolStripMenuItem.ActionActivationType = ElteNo.ActionType.CONTINUOUS;
      this.pacingCaptureSapsToolStripMenuItem.Category = ElteNo.ItemCategory.BleedingOrEmbolism;
      this.pacingCaptureSapsToolStripMenuItem.CustomActivateString = "";
      this.pacingCaptureSapsToolStripMenuItem.CustomDeactivateString = "";
      this.pacingCaptureSapsToolStripMenuItem.DocComponentName = "Server";
      this.pacingCaptureSapsToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.pacingCaptureSapsToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.pacingCaptureSapsToolStripMenuItem.Name = "pacingCaptureSapsToolStripMenuItem";
      this.pacingCaptureSapsToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.pacingCaptureSapsToolStripMenuItem.ParameterName = "MM artificial pacing capture";
      resources.ApplyResources(this.pacingCaptureSapsToolStripMenuItem, "pacingCaptureSapsToolStripMenuItem");
      this.pacingCaptureSapsToolStripMenuItem.Tag = "PacingCapture";
      // 
      // chestCompressionsOnlyToolStripMenuItem
      // 
      this.chestCompressionsOnlyToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Circulation;
      this.chestCompressionsOnlyToolStripMenuItem.ActionActivationType = ElteNo.ActionType.CONTINUOUS;
      this.chestCompressionsOnlyToolStripMenuItem.Category = ElteNo.ItemCategory.BleedingOrEmbolism;
      this.chestCompressionsOnlyToolStripMenuItem.CustomActivateString = "";
      this.chestCompressionsOnlyToolStripMenuItem.CustomDeactivateString = "";
      this.chestCompressionsOnlyToolStripMenuItem.DocComponentName = "Server";
      this.chestCompressionsOnlyToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.chestCompressionsOnlyToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.chestCompressionsOnlyToolStripMenuItem.Name = "chestCompressionsOnlyToolStripMenuItem";
      this.chestCompressionsOnlyToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.chestCompressionsOnlyToolStripMenuItem.ParameterName = "artificialCompressions";
      resources.ApplyResources(this.chestCompressionsOnlyToolStripMenuItem, "chestCompressionsOnlyToolStripMenuItem");
      this.chestCompressionsOnlyToolStripMenuItem.Tag = "Compressions";
      // 
      // sapsToolStripMenuItem46
      // 
      this.sapsToolStripMenuItem46.ABC_Category = ElteNo.ABCCategory.Breathing;
      this.sapsToolStripMenuItem46.ActionActivationType = ElteNo.ActionType.NONE;
      this.sapsToolStripMenuItem46.Category = ElteNo.ItemCategory.BleedingOrEmbolism;
      this.sapsToolStripMenuItem46.CustomActivateString = "";
      this.sapsToolStripMenuItem46.CustomDeactivateString = "";
      this.sapsToolStripMenuItem46.DocComponentName = "Server";
      this.sapsToolStripMenuItem46.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.sapsToolStripMenuItem46.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.sapsToolStripMenuItem46.Name = "sapsToolStripMenuItem46";
      this.sapsToolStripMenuItem46.One23_Category = ElteNo.One23Category.None;
      this.sapsToolStripMenuItem46.ParameterName = "Needle decompression left sided/main";
      resources.ApplyResources(this.sapsToolStripMenuItem46, "sapsToolStripMenuItem46");
      this.sapsToolStripMenuItem46.Tag = "Needle decompression left sided";
      // 
      // needleDecompressionToolStripMenuItem
      // 
      this.needleDecompressionToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Breathing;
      this.needleDecompressionToolStripMenuItem.ActionActivationType = ElteNo.ActionType.NONE;
      this.needleDecompressionToolStripMenuItem.Category = ElteNo.ItemCategory.BleedingOrEmbolism;
      this.needleDecompressionToolStripMenuItem.CustomActivateString = "";
      this.needleDecompressionToolStripMenuItem.CustomDeactivateString = "";
      this.needleDecompressionToolStripMenuItem.DocComponentName = "Server";
      this.needleDecompressionToolStripMenuItem.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.needleDecompressionToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.needleDecompressionToolStripMenuItem.Name = "needleDecompressionToolStripMenuItem";
      this.needleDecompressionToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
      this.needleDecompressionToolStripMenuItem.ParameterName = "Needle decompression right sided/main";
      resources.ApplyResources(this.needleDecompressionToolStripMenuItem, "needleDecompressionToolStripMenuItem");
      this.needleDecompressionToolStripMenuItem.Tag = "Needle decompression";
      // 
      // BowelMenu
      // 
      resources.ApplyResources(this.BowelMenu, "BowelMenu");
      this.BowelMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.sapsHeadingMenuItem6,
                this.auscultateAndPerformPercussionToolStripMenuItem1,
                this.checkTheSkinToolStripMenuItem4,
                this.headtotoeExaminationToolStripMenuItemBowel,
                this.ultrasoundHandHeldToolStripMenuItem,
                this.toolStripSeparator33,
                this.abdominalThrustSapsToolStripMenuItem,
                this.toolStripSeparator24,
                this.lumbarPunctureToolStripMenuItem,
                this.toolStripSeparator23,
                this.sapsToolStripMenuItem63});
      this.BowelMenu.MinimumSize = new System.Drawing.Size(260, 0);
      this.BowelMenu.Name = "BowelMenu";
      this.BowelMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuItemClicked);
      // 
      // sapsHeadingMenuItem6
      // 
      this.sapsHeadingMenuItem6.BackColor = System.Drawing.Color.LightGray;
      resources.ApplyResources(this.sapsHeadingMenuItem6, "sapsHeadingMenuItem6");
      this.sapsHeadingMenuItem6.Name = "sapsHeadingMenuItem6";
      // 
      // auscultateAndPerformPercussionToolStripMenuItem1
      // 
      this.auscultateAndPerformPercussionToolStripMenuItem1.ABC_Category = ElteNo.ABCCategory.Exposure;
      this.auscultateAndPerformPercussionToolStripMenuItem1.ActionActivationType = ElteNo.ActionType.NONE;
      this.auscultateAndPerformPercussionToolStripMenuItem1.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.auscultateAndPerformPercussionToolStripMenuItem1.CustomActivateString = "";
      this.auscultateAndPerformPercussionToolStripMenuItem1.CustomDeactivateString = "";
      this.auscultateAndPerformPercussionToolStripMenuItem1.DocComponentName = "Server";
      this.auscultateAndPerformPercussionToolStripMenuItem1.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.auscultateAndPerformPercussionToolStripMenuItem1.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.auscultateAndPerformPercussionToolStripMenuItem1.Name = "auscultateAndPerformPercussionToolStripMenuItem1";
      this.auscultateAndPerformPercussionToolStripMenuItem1.One23_Category = ElteNo.One23Category.None;
      this.auscultateAndPerformPercussionToolStripMenuItem1.ParameterName = "Auscultate abdomen/main";
      resources.ApplyResources(this.auscultateAndPerformPercussionToolStripMenuItem1, "auscultateAndPerformPercussionToolStripMenuItem1");
      this.auscultateAndPerformPercussionToolStripMenuItem1.Tag = "Auscultate abdomen";
      // 
      // checkTheSkinToolStripMenuItem4
      // 
      this.checkTheSkinToolStripMenuItem4.ABC_Category = ElteNo.ABCCategory.Exposure;
      this.checkTheSkinToolStripMenuItem4.ActionActivationType = ElteNo.ActionType.NONE;
      this.checkTheSkinToolStripMenuItem4.Category = ElteNo.ItemCategory.ManikinAssessment;
      this.checkTheSkinToolStripMenuItem4.CustomActivateString = "";
      this.checkTheSkinToolStripMenuItem4.CustomDeactivateString = "";
      this.checkTheSkinToolStripMenuItem4.DocComponentName = "Server";
      this.checkTheSkinToolStripMenuItem4.DocComponentType = ElteNo.ComponentType.ManikinServer;
      this.checkTheSkinToolStripMenuItem4.DocConnectionType = ElteNo.ConnectionType.LocalConnection;
      this.checkTheSkinToolStripMenuItem4.Name = "checkTheSkinToolStripMenuItem4";
      this.checkTheSkinToolStripMenuItem4.One23_Category = ElteNo.One23Category.None;
      #endregion

    }
  }
}
