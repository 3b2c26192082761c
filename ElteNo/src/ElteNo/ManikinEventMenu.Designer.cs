namespace ElteNo
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using ElteNo.Util;

    partial class ManikinEventMenu
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ManikinEventMenu));
            this.HeadMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sapsHeadingMenuItem1 = new SAPSMenuItemsLib.SAPSHeadingMenuItem(this.components);
            this.tapAndTouchSapsToolStripMenuItemHead = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem31 = new ElteNo.SAPSToolStripMenuItem();
            this.checkTheSkinToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.temperaturemeaseurementToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem53 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.sapsToolStripMenuItem20 = new ElteNo.SAPSToolStripMenuItem();
            this.HeadAutoMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.examineEyesSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem28 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.sapsToolStripMenuItem18 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem44 = new ElteNo.SAPSToolStripMenuItem();
            this.MouthMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sapsHeadingMenuItem2 = new SAPSMenuItemsLib.SAPSHeadingMenuItem(this.components);
            this.checkAirwayPatencyToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.checkBreathingToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.magillForcepsToolStripMenuItem1 = new ElteNo.SAPSToolStripMenuItem();
            this.fingerSweepToolStripMenuItem1 = new ElteNo.SAPSToolStripMenuItem();
            this.measurePeakFlowSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator45 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem18 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.intubateToolStripMenuItem1 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem1 = new ElteNo.SAPSToolStripMenuItem();
            this.nasopharyngealAirwayToolStripMenuItem1 = new ElteNo.SAPSToolStripMenuItem();
            this.orogastricTubeToolStripMenuItem1 = new ElteNo.SAPSToolStripMenuItem();
            this.nasogastricTubeToolStripMenuItem1 = new ElteNo.SAPSToolStripMenuItem();
            this.secureTubeSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.checkTubeSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.withdrawToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.simpleOxygenMaskToolStripMenuItem1 = new ElteNo.SAPSToolStripMenuItem();
            this.suctionToolStripMenuItem1 = new ElteNo.SAPSToolStripMenuItem();
            this.trachealSuctioningToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.giveWaterToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.incentiveSpirometerToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.automaticEventsToolStripMenuItem1 = new ElteNo.SAPSToolStripMenuItem();
            this.MouthAutoMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sapsToolStripMenuItem30 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.sapsToolStripMenuItem47 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem19 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem23 = new ElteNo.SAPSToolStripMenuItem();
            this.ArmMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sapsHeadingMenuItem4 = new SAPSMenuItemsLib.SAPSHeadingMenuItem(this.components);
            this.capillaryRefillTimeToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.checkTheSkinToolStripMenuItem2 = new ElteNo.SAPSToolStripMenuItem();
            this.temperatureSapsToolStripMenuItemArm = new ElteNo.SAPSToolStripMenuItem();
            this.tapAndTouchSapsToolStripMenuItemArm = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.insertIVToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.drugsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.flushWithSalineToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.sapsToolStripMenuItem33 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.arterialBloodSampleToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.venousBloodSampleSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.bloodCultureToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.measureGlucoseToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.troponinLevelToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.automaticSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.ArmAutoMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sapsToolStripMenuItem2 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem29 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem27 = new ElteNo.SAPSToolStripMenuItem();
            this.bloodPressureToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.mesureNIBPSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.setUpAutomaticNIBPToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem14 = new ElteNo.SAPSToolStripMenuItem();
            this.TorsoMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sapsHeadingMenuItem5 = new SAPSMenuItemsLib.SAPSHeadingMenuItem(this.components);
            this.sternalRubToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.tapAndTouchSapsToolStripMenuItemTorso = new ElteNo.SAPSToolStripMenuItem();
            this.checkBreathingToolStripMenuItemTorso = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem21 = new ElteNo.SAPSToolStripMenuItem();
            this.auscultateAndPerformPercussionToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.checkTheSkinToolStripMenuItem3 = new ElteNo.SAPSToolStripMenuItem();
            this.attachElectrodesSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.checkElectrodesToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.headtotoeExaminationToolStripMenuItemTorso = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.sapsToolStripMenuItem58 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem56 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem57 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.chestTubeLeftToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.chestTubeRightSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.valsalvaManeuverToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.pericardicentesisToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            this.automaticEventsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.TorsoAutoMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.attach3leadEcgToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.attach12leadEcgToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem24 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem22 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.precordialThumpToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.useDefibrillatorToolStripMenuItem1 = new ElteNo.SAPSToolStripMenuItem();
            this.usePacerToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.pacingCaptureSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.chestCompressionsOnlyToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem46 = new ElteNo.SAPSToolStripMenuItem();
            this.needleDecompressionToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.BowelMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sapsHeadingMenuItem6 = new SAPSMenuItemsLib.SAPSHeadingMenuItem(this.components);
            this.auscultateAndPerformPercussionToolStripMenuItem1 = new ElteNo.SAPSToolStripMenuItem();
            this.checkTheSkinToolStripMenuItem4 = new ElteNo.SAPSToolStripMenuItem();
            this.headtotoeExaminationToolStripMenuItemBowel = new ElteNo.SAPSToolStripMenuItem();
            this.ultrasoundHandHeldToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            this.abdominalThrustSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.lumbarPunctureToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.sapsToolStripMenuItem63 = new ElteNo.SAPSToolStripMenuItem();
            this.BowelAutoMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.stomachDistentionSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.PelvisMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sapsHeadingMenuItem7 = new SAPSMenuItemsLib.SAPSHeadingMenuItem(this.components);
            this.sapsToolStripMenuItemPelvis = new ElteNo.SAPSToolStripMenuItem();
            this.headtotoeExaminationToolStripMenuItem4 = new ElteNo.SAPSToolStripMenuItem();
            this.checkUrinaryOutputToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
            this.insertIVToolStripMenuItem1 = new ElteNo.SAPSToolStripMenuItem();
            this.drugsToolStripMenuItem14 = new ElteNo.SAPSToolStripMenuItem();
            this.flushToolStripMenuItem15 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
            this.sapsToolStripMenuItem3 = new ElteNo.SAPSToolStripMenuItem();
            this.PelvisAutoMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sapsToolStripMenuItem43 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.checkPulseToolStripMenuItemPelvis = new ElteNo.SAPSToolStripMenuItem();
            this.ThighMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sapsHeadingMenuItem8 = new SAPSMenuItemsLib.SAPSHeadingMenuItem(this.components);
            this.tapAndTouchSapsToolStripMenuItemThigh = new ElteNo.SAPSToolStripMenuItem();
            this.checkTheSkinToolStripMenuItemThigh = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem13 = new ElteNo.SAPSToolStripMenuItem();
            this.headtotoeExaminationToolStripMenuItem5 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem55 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
            this.sapsToolStripMenuItem9 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem8 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem54 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem7 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.sapsToolStripMenuItem41 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem34 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
            this.sapsToolStripMenuItem10 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem11 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem12 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator39 = new System.Windows.Forms.ToolStripSeparator();
            this.sapsToolStripMenuItem4 = new ElteNo.SAPSToolStripMenuItem();
            this.ThighAutoMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sapsToolStripMenuItem5 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem6 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem25 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem26 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem52 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem51 = new ElteNo.SAPSToolStripMenuItem();
            this.ManikinImageMap = new ElteNo.Util.ImageMap();
            this.EyesMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.examineEyesToolStripMenuItemEyes = new ElteNo.SAPSToolStripMenuItem();
            this.NeckMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sapsHeadingMenuItem3 = new SAPSMenuItemsLib.SAPSHeadingMenuItem(this.components);
            this.checkSkinToolStripMenuItemNeck = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem32 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.sapsToolStripMenuItem48 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem49 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem50 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.inLineStabilizationToolStripMenuItemNeck = new ElteNo.SAPSToolStripMenuItem();
            this.cervicalCollarToolStripMenuItemNeck = new ElteNo.SAPSToolStripMenuItem();
            this.trachealSuctioningToolStripMenuItemNeck = new ElteNo.SAPSToolStripMenuItem();
            this.surgicalChricothyrotomySapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripMenuItem30 = new ElteNo.SAPSToolStripMenuItem();
            this.CarotidMassageToolStripMenuItemNeck = new ElteNo.SAPSToolStripMenuItem();
            this.cricoidPressureToolStripMenuItemNeck = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sapsToolStripMenuItem15 = new ElteNo.SAPSToolStripMenuItem();
            this.NeckAutoMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sapsToolStripMenuItem17 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem45 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sapsToolStripMenuItem16 = new ElteNo.SAPSToolStripMenuItem();
            this.OtherEventsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.callForHelpSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.askQuestionsSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem59 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem60 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem61 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem62 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem36 = new ElteNo.SAPSToolStripMenuItem();
            this.checkSceneSafetySapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem37 = new ElteNo.SAPSToolStripMenuItem();
            this.headtoToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem38 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.sapsToolStripMenuItem39 = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem40 = new ElteNo.SAPSToolStripMenuItem();
            this.placeWarmingBlanketSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.rinsePatientToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.logRollToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.sitPatientUpToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.layPatientDownToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.sapsToolStripMenuItem42 = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.transferPatientToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.TransferSubMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toMedicalWardToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toICUToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toObservationAtERToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toHyperbaricO2TreatmentToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toOtherHospitalToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toCTScanToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toORToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toTransvenousPacingToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toPCIToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toSurgeryToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.dischargeToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.lumbarPunctureToolStripMenuItem1 = new ElteNo.SAPSToolStripMenuItem();
            this.bloodCultureSapsToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.automatToolStripMenuItem = new ElteNo.SAPSToolStripMenuItem();
            this.OtherEventsAutoMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sapsToolStripMenuItem35 = new ElteNo.SAPSToolStripMenuItem();
            this.HeadMenu.SuspendLayout();
            this.HeadAutoMenu.SuspendLayout();
            this.MouthMenu.SuspendLayout();
            this.MouthAutoMenu.SuspendLayout();
            this.ArmMenu.SuspendLayout();
            this.ArmAutoMenu.SuspendLayout();
            this.TorsoMenu.SuspendLayout();
            this.TorsoAutoMenu.SuspendLayout();
            this.BowelMenu.SuspendLayout();
            this.BowelAutoMenu.SuspendLayout();
            this.PelvisMenu.SuspendLayout();
            this.PelvisAutoMenu.SuspendLayout();
            this.ThighMenu.SuspendLayout();
            this.ThighAutoMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ManikinImageMap)).BeginInit();
            this.EyesMenu.SuspendLayout();
            this.NeckMenu.SuspendLayout();
            this.NeckAutoMenu.SuspendLayout();
            this.OtherEventsMenu.SuspendLayout();
            this.TransferSubMenu.SuspendLayout();
            this.OtherEventsAutoMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeadMenu
            // 
            resources.ApplyResources(this.HeadMenu, "HeadMenu");
            this.HeadMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sapsHeadingMenuItem1,
            this.tapAndTouchSapsToolStripMenuItemHead,
            this.sapsToolStripMenuItem31,
            this.checkTheSkinToolStripMenuItem,
            this.temperaturemeaseurementToolStripMenuItem,
            this.sapsToolStripMenuItem53,
            this.toolStripSeparator9,
            this.sapsToolStripMenuItem20});
            this.HeadMenu.MinimumSize = new System.Drawing.Size(260, 0);
            this.HeadMenu.Name = "HeadMenu";
            this.HeadMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuItemClicked);
            // 
            // sapsHeadingMenuItem1
            // 
            this.sapsHeadingMenuItem1.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.sapsHeadingMenuItem1, "sapsHeadingMenuItem1");
            this.sapsHeadingMenuItem1.Name = "sapsHeadingMenuItem1";
            // 
            // tapAndTouchSapsToolStripMenuItemHead
            // 
            this.tapAndTouchSapsToolStripMenuItemHead.ABC_Category = ElteNo.ABCCategory.A;
            this.tapAndTouchSapsToolStripMenuItemHead.ActionActivationType = ElteNo.ActionType.None;
            this.tapAndTouchSapsToolStripMenuItemHead.Category = ElteNo.ItemCategory.Normal;
            this.tapAndTouchSapsToolStripMenuItemHead.CustomActivateString = "";
            this.tapAndTouchSapsToolStripMenuItemHead.CustomDeactivateString = "";
            this.tapAndTouchSapsToolStripMenuItemHead.DocComponentName = "Server";
            this.tapAndTouchSapsToolStripMenuItemHead.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.tapAndTouchSapsToolStripMenuItemHead.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.tapAndTouchSapsToolStripMenuItemHead.Name = "tapAndTouchSapsToolStripMenuItemHead";
            this.tapAndTouchSapsToolStripMenuItemHead.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.tapAndTouchSapsToolStripMenuItemHead.ParameterName = "Tap and touch/main";
            resources.ApplyResources(this.tapAndTouchSapsToolStripMenuItemHead, "tapAndTouchSapsToolStripMenuItemHead");
            this.tapAndTouchSapsToolStripMenuItemHead.Tag = "Tap and touch";
            // 
            // sapsToolStripMenuItem31
            // 
            this.sapsToolStripMenuItem31.ABC_Category = ElteNo.ABCCategory.A;
            this.sapsToolStripMenuItem31.ActionActivationType = ElteNo.ActionType.None;
            this.sapsToolStripMenuItem31.Category = ElteNo.ItemCategory.Normal;
            this.sapsToolStripMenuItem31.CustomActivateString = "";
            this.sapsToolStripMenuItem31.CustomDeactivateString = "";
            this.sapsToolStripMenuItem31.DocComponentName = "Server";
            this.sapsToolStripMenuItem31.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.sapsToolStripMenuItem31.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.sapsToolStripMenuItem31.Name = "sapsToolStripMenuItem31";
            this.sapsToolStripMenuItem31.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.sapsToolStripMenuItem31.ParameterName = "Twist the ear/main";
            resources.ApplyResources(this.sapsToolStripMenuItem31, "sapsToolStripMenuItem31");
            this.sapsToolStripMenuItem31.Tag = "Tug the ear";
            // 
            // checkTheSkinToolStripMenuItem
            // 
            this.checkTheSkinToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.E;
            this.checkTheSkinToolStripMenuItem.ActionActivationType = ElteNo.ActionType.None;
            this.checkTheSkinToolStripMenuItem.Category = ElteNo.ItemCategory.Normal;
            this.checkTheSkinToolStripMenuItem.CustomActivateString = "";
            this.checkTheSkinToolStripMenuItem.CustomDeactivateString = "";
            this.checkTheSkinToolStripMenuItem.DocComponentName = "Server";
            this.checkTheSkinToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.checkTheSkinToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.checkTheSkinToolStripMenuItem.Name = "checkTheSkinToolStripMenuItem";
            this.checkTheSkinToolStripMenuItem.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.checkTheSkinToolStripMenuItem.ParameterName = "Check skin/main";
            resources.ApplyResources(this.checkTheSkinToolStripMenuItem, "checkTheSkinToolStripMenuItem");
            this.checkTheSkinToolStripMenuItem.Tag = "Check the skin";
            // 
            // temperaturemeaseurementToolStripMenuItem
            // 
            this.temperaturemeaseurementToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.E;
            this.temperaturemeaseurementToolStripMenuItem.ActionActivationType = ElteNo.ActionType.None;
            this.temperaturemeaseurementToolStripMenuItem.Category = ElteNo.ItemCategory.Normal;
            this.temperaturemeaseurementToolStripMenuItem.CustomActivateString = "";
            this.temperaturemeaseurementToolStripMenuItem.CustomDeactivateString = "";
            this.temperaturemeaseurementToolStripMenuItem.DocComponentName = "Server";
            this.temperaturemeaseurementToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.temperaturemeaseurementToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.temperaturemeaseurementToolStripMenuItem.Name = "temperaturemeaseurementToolStripMenuItem";
            this.temperaturemeaseurementToolStripMenuItem.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.temperaturemeaseurementToolStripMenuItem.ParameterName = "Temperature/main";
            resources.ApplyResources(this.temperaturemeaseurementToolStripMenuItem, "temperaturemeaseurementToolStripMenuItem");
            this.temperaturemeaseurementToolStripMenuItem.Tag = "Temperature";
            // 
            // sapsToolStripMenuItem53
            // 
            this.sapsToolStripMenuItem53.ABC_Category = ElteNo.ABCCategory.E;
            this.sapsToolStripMenuItem53.ActionActivationType = ElteNo.ActionType.None;
            this.sapsToolStripMenuItem53.Category = ElteNo.ItemCategory.Normal;
            this.sapsToolStripMenuItem53.CustomActivateString = "";
            this.sapsToolStripMenuItem53.CustomDeactivateString = "";
            this.sapsToolStripMenuItem53.DocComponentName = "Server";
            this.sapsToolStripMenuItem53.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.sapsToolStripMenuItem53.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.sapsToolStripMenuItem53.Name = "sapsToolStripMenuItem53";
            this.sapsToolStripMenuItem53.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.sapsToolStripMenuItem53.ParameterName = "Head-to-toe examination/main";
            resources.ApplyResources(this.sapsToolStripMenuItem53, "sapsToolStripMenuItem53");
            this.sapsToolStripMenuItem53.Tag = "Head-to-toe examination";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // sapsToolStripMenuItem20
            // 
            this.sapsToolStripMenuItem20.ABC_Category = ElteNo.ABCCategory.A;
            this.sapsToolStripMenuItem20.ActionActivationType = ElteNo.ActionType.None;
            this.sapsToolStripMenuItem20.Category = ElteNo.ItemCategory.AutomaticEvents;
            this.sapsToolStripMenuItem20.CustomActivateString = "";
            this.sapsToolStripMenuItem20.CustomDeactivateString = "";
            this.sapsToolStripMenuItem20.DocComponentName = "Server";
            this.sapsToolStripMenuItem20.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.sapsToolStripMenuItem20.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.sapsToolStripMenuItem20.DropDown = this.HeadAutoMenu;
            this.sapsToolStripMenuItem20.Name = "sapsToolStripMenuItem20";
            this.sapsToolStripMenuItem20.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.sapsToolStripMenuItem20.ParameterName = "";
            resources.ApplyResources(this.sapsToolStripMenuItem20, "sapsToolStripMenuItem20");
            // 
            // HeadAutoMenu
            // 
            resources.ApplyResources(this.HeadAutoMenu, "HeadAutoMenu");
            this.HeadAutoMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.examineEyesSapsToolStripMenuItem,
            this.sapsToolStripMenuItem28,
            this.toolStripSeparator4,
            this.sapsToolStripMenuItem18,
            this.sapsToolStripMenuItem44});
            this.HeadAutoMenu.Name = "HeadAutoMenu";
            this.HeadAutoMenu.OwnerItem = this.sapsToolStripMenuItem20;
            // 
            // examineEyesSapsToolStripMenuItem
            // 
            this.examineEyesSapsToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.DE;
            this.examineEyesSapsToolStripMenuItem.ActionActivationType = ElteNo.ActionType.None;
            this.examineEyesSapsToolStripMenuItem.Category = ElteNo.ItemCategory.Normal;
            this.examineEyesSapsToolStripMenuItem.CustomActivateString = "";
            this.examineEyesSapsToolStripMenuItem.CustomDeactivateString = "";
            this.examineEyesSapsToolStripMenuItem.DocComponentName = "Server";
            this.examineEyesSapsToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.examineEyesSapsToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.examineEyesSapsToolStripMenuItem.Name = "examineEyesSapsToolStripMenuItem";
            this.examineEyesSapsToolStripMenuItem.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.examineEyesSapsToolStripMenuItem.ParameterName = "checkPupilsManualEvent";
            resources.ApplyResources(this.examineEyesSapsToolStripMenuItem, "examineEyesSapsToolStripMenuItem");
            this.examineEyesSapsToolStripMenuItem.Tag = "Examine eyes";
            // 
            // sapsToolStripMenuItem28
            // 
            this.sapsToolStripMenuItem28.ABC_Category = ElteNo.ABCCategory.DE;
            this.sapsToolStripMenuItem28.ActionActivationType = ElteNo.ActionType.OnOff;
            this.sapsToolStripMenuItem28.Category = ElteNo.ItemCategory.Normal;
            this.sapsToolStripMenuItem28.CustomActivateString = "";
            this.sapsToolStripMenuItem28.CustomDeactivateString = "";
            this.sapsToolStripMenuItem28.DocComponentName = "Server";
            this.sapsToolStripMenuItem28.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.sapsToolStripMenuItem28.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.sapsToolStripMenuItem28.Name = "sapsToolStripMenuItem28";
            this.sapsToolStripMenuItem28.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.sapsToolStripMenuItem28.ParameterName = "icpOn";
            resources.ApplyResources(this.sapsToolStripMenuItem28, "sapsToolStripMenuItem28");
            this.sapsToolStripMenuItem28.Tag = "Enable ICP sensor";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // sapsToolStripMenuItem18
            // 
            this.sapsToolStripMenuItem18.ABC_Category = ElteNo.ABCCategory.B;
            this.sapsToolStripMenuItem18.ActionActivationType = ElteNo.ActionType.Repetitive;
            this.sapsToolStripMenuItem18.Category = ElteNo.ItemCategory.MechanicalRprogramming;
            this.sapsToolStripMenuItem18.CustomActivateString = "";
            this.sapsToolStripMenuItem18.CustomDeactivateString = "";
            this.sapsToolStripMenuItem18.DocComponentName = "Server";
            this.sapsToolStripMenuItem18.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.sapsToolStripMenuItem18.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.sapsToolStripMenuItem18.Name = "sapsToolStripMenuItem18";
            this.sapsToolStripMenuItem18.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.sapsToolStripMenuItem18.ParameterName = "Head-tilt/ chin-lift/main";
            resources.ApplyResources(this.sapsToolStripMenuItem18, "sapsToolStripMenuItem18");
            this.sapsToolStripMenuItem18.Tag = "Head tilt/chin lift";
            // 
            // sapsToolStripMenuItem44
            // 
            this.sapsToolStripMenuItem44.ABC_Category = ElteNo.ABCCategory.B;
            this.sapsToolStripMenuItem44.ActionActivationType = ElteNo.ActionType.Repetitive;
            this.sapsToolStripMenuItem44.Category = ElteNo.ItemCategory.MechanicalRprogramming;
            this.sapsToolStripMenuItem44.CustomActivateString = "";
            this.sapsToolStripMenuItem44.CustomDeactivateString = "";
            this.sapsToolStripMenuItem44.DocComponentName = "Server";
            this.sapsToolStripMenuItem44.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.sapsToolStripMenuItem44.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.sapsToolStripMenuItem44.Name = "sapsToolStripMenuItem44";
            this.sapsToolStripMenuItem44.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.sapsToolStripMenuItem44.ParameterName = "Jaw thrust/main";
            resources.ApplyResources(this.sapsToolStripMenuItem44, "sapsToolStripMenuItem44");
            this.sapsToolStripMenuItem44.Tag = "Jaw thrust";
            // 
            // MouthMenu
            // 
            resources.ApplyResources(this.MouthMenu, "MouthMenu");
            this.MouthMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sapsHeadingMenuItem2,
            this.checkAirwayPatencyToolStripMenuItem,
            this.checkBreathingToolStripMenuItem,
            this.magillForcepsToolStripMenuItem1,
            this.fingerSweepToolStripMenuItem1,
            this.measurePeakFlowSapsToolStripMenuItem,
            this.toolStripSeparator45,
            this.toolStripMenuItem18,
            this.toolStripSeparator16,
            this.intubateToolStripMenuItem1,
            this.sapsToolStripMenuItem1,
            this.nasopharyngealAirwayToolStripMenuItem1,
            this.orogastricTubeToolStripMenuItem1,
            this.nasogastricTubeToolStripMenuItem1,
            this.secureTubeSapsToolStripMenuItem,
            this.checkTubeSapsToolStripMenuItem,
            this.withdrawToolStripMenuItem,
            this.toolStripSeparator12,
            this.simpleOxygenMaskToolStripMenuItem1,
            this.suctionToolStripMenuItem1,
            this.trachealSuctioningToolStripMenuItem,
            this.giveWaterToolStripMenuItem,
            this.incentiveSpirometerToolStripMenuItem,
            this.toolStripSeparator8,
            this.automaticEventsToolStripMenuItem1});
            this.MouthMenu.MinimumSize = new System.Drawing.Size(260, 0);
            this.MouthMenu.Name = "MouthMenu";
            this.MouthMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuItemClicked);
            // 
            // sapsHeadingMenuItem2
            // 
            this.sapsHeadingMenuItem2.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.sapsHeadingMenuItem2, "sapsHeadingMenuItem2");
            this.sapsHeadingMenuItem2.Name = "sapsHeadingMenuItem2";
            // 
            // checkAirwayPatencyToolStripMenuItem
            // 
            this.checkAirwayPatencyToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.B;
            this.checkAirwayPatencyToolStripMenuItem.ActionActivationType = ElteNo.ActionType.None;
            this.checkAirwayPatencyToolStripMenuItem.Category = ElteNo.ItemCategory.Normal;
            this.checkAirwayPatencyToolStripMenuItem.CustomActivateString = "";
            this.checkAirwayPatencyToolStripMenuItem.CustomDeactivateString = "";
            this.checkAirwayPatencyToolStripMenuItem.DocComponentName = "Server";
            this.checkAirwayPatencyToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.checkAirwayPatencyToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.checkAirwayPatencyToolStripMenuItem.Name = "checkAirwayPatencyToolStripMenuItem";
            this.checkAirwayPatencyToolStripMenuItem.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.checkAirwayPatencyToolStripMenuItem.ParameterName = "Check airway patency/main";
            resources.ApplyResources(this.checkAirwayPatencyToolStripMenuItem, "checkAirwayPatencyToolStripMenuItem");
            this.checkAirwayPatencyToolStripMenuItem.Tag = "Check airway patency";
            // 
            // checkBreathingToolStripMenuItem
            // 
            this.checkBreathingToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.C;
            this.checkBreathingToolStripMenuItem.ActionActivationType = ElteNo.ActionType.None;
            this.checkBreathingToolStripMenuItem.Category = ElteNo.ItemCategory.Normal;
            this.checkBreathingToolStripMenuItem.CustomActivateString = "";
            this.checkBreathingToolStripMenuItem.CustomDeactivateString = "";
            this.checkBreathingToolStripMenuItem.DocComponentName = "Server";
            this.checkBreathingToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.checkBreathingToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.checkBreathingToolStripMenuItem.Name = "checkBreathingToolStripMenuItem";
            this.checkBreathingToolStripMenuItem.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.checkBreathingToolStripMenuItem.ParameterName = "Check breathing/main";
            resources.ApplyResources(this.checkBreathingToolStripMenuItem, "checkBreathingToolStripMenuItem");
            this.checkBreathingToolStripMenuItem.Tag = "Check breathing";
            // 
            // magillForcepsToolStripMenuItem1
            // 
            this.magillForcepsToolStripMenuItem1.ABC_Category = ElteNo.ABCCategory.B;
            this.magillForcepsToolStripMenuItem1.ActionActivationType = ElteNo.ActionType.None;
            this.magillForcepsToolStripMenuItem1.Category = ElteNo.ItemCategory.Normal;
            this.magillForcepsToolStripMenuItem1.CustomActivateString = "";
            this.magillForcepsToolStripMenuItem1.CustomDeactivateString = "";
            this.magillForcepsToolStripMenuItem1.DocComponentName = "Server";
            this.magillForcepsToolStripMenuItem1.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.magillForcepsToolStripMenuItem1.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.magillForcepsToolStripMenuItem1.Name = "magillForcepsToolStripMenuItem1";
            this.magillForcepsToolStripMenuItem1.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.magillForcepsToolStripMenuItem1.ParameterName = "Magill forceps/main";
            resources.ApplyResources(this.magillForcepsToolStripMenuItem1, "magillForcepsToolStripMenuItem1");
            this.magillForcepsToolStripMenuItem1.Tag = "Magill forceps";
            // 
            // fingerSweepToolStripMenuItem1
            // 
            this.fingerSweepToolStripMenuItem1.ABC_Category = ElteNo.ABCCategory.B;
            this.fingerSweepToolStripMenuItem1.ActionActivationType = ElteNo.ActionType.None;
            this.fingerSweepToolStripMenuItem1.Category = ElteNo.ItemCategory.Normal;
            this.fingerSweepToolStripMenuItem1.CustomActivateString = "";
            this.fingerSweepToolStripMenuItem1.CustomDeactivateString = "";
            this.fingerSweepToolStripMenuItem1.DocComponentName = "Server";
            this.fingerSweepToolStripMenuItem1.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.fingerSweepToolStripMenuItem1.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.fingerSweepToolStripMenuItem1.Name = "fingerSweepToolStripMenuItem1";
            this.fingerSweepToolStripMenuItem1.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.fingerSweepToolStripMenuItem1.ParameterName = "Finger sweep/main";
            resources.ApplyResources(this.fingerSweepToolStripMenuItem1, "fingerSweepToolStripMenuItem1");
            this.fingerSweepToolStripMenuItem1.Tag = "Finger sweep";
            // 
            // measurePeakFlowSapsToolStripMenuItem
            // 
            this.measurePeakFlowSapsToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.C;
            this.measurePeakFlowSapsToolStripMenuItem.ActionActivationType = ElteNo.ActionType.None;
            this.measurePeakFlowSapsToolStripMenuItem.Category = ElteNo.ItemCategory.Normal;
            this.measurePeakFlowSapsToolStripMenuItem.CustomActivateString = "";
            this.measurePeakFlowSapsToolStripMenuItem.CustomDeactivateString = "";
            this.measurePeakFlowSapsToolStripMenuItem.DocComponentName = "Server";
            this.measurePeakFlowSapsToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.measurePeakFlowSapsToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.measurePeakFlowSapsToolStripMenuItem.Name = "measurePeakFlowSapsToolStripMenuItem";
            this.measurePeakFlowSapsToolStripMenuItem.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.measurePeakFlowSapsToolStripMenuItem.ParameterName = "Measure peak flow/main";
            resources.ApplyResources(this.measurePeakFlowSapsToolStripMenuItem, "measurePeakFlowSapsToolStripMenuItem");
            this.measurePeakFlowSapsToolStripMenuItem.Tag = "Measure peak flow";
            // 
            // toolStripSeparator45
            // 
            this.toolStripSeparator45.Name = "toolStripSeparator45";
            resources.ApplyResources(this.toolStripSeparator45, "toolStripSeparator45");
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.ABC_Category = ElteNo.ABCCategory.BC;
            this.toolStripMenuItem18.ActionActivationType = ElteNo.ActionType.None;
            this.toolStripMenuItem18.Category = ElteNo.ItemCategory.AutomatedDrugAndFluidGiving;
            this.toolStripMenuItem18.CustomActivateString = "";
            this.toolStripMenuItem18.CustomDeactivateString = "";
            this.toolStripMenuItem18.DocComponentName = "Server";
            this.toolStripMenuItem18.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.toolStripMenuItem18.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.toolStripMenuItem18.ParameterName = "";
            resources.ApplyResources(this.toolStripMenuItem18, "toolStripMenuItem18");
            this.toolStripMenuItem18.Tag = "OpenDrugsDialog";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // intubateToolStripMenuItem1
            // 
            this.intubateToolStripMenuItem1.ABC_Category = ElteNo.ABCCategory.B;
            this.intubateToolStripMenuItem1.ActionActivationType = ElteNo.ActionType.None;
            this.intubateToolStripMenuItem1.Category = ElteNo.ItemCategory.InsertTubeOrCannula;
            this.intubateToolStripMenuItem1.CustomActivateString = "";
            this.intubateToolStripMenuItem1.CustomDeactivateString = "";
            this.intubateToolStripMenuItem1.DocComponentName = "Server";
            this.intubateToolStripMenuItem1.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.intubateToolStripMenuItem1.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.intubateToolStripMenuItem1.Name = "intubateToolStripMenuItem1";
            this.intubateToolStripMenuItem1.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.intubateToolStripMenuItem1.ParameterName = "";
            resources.ApplyResources(this.intubateToolStripMenuItem1, "intubateToolStripMenuItem1");
            this.intubateToolStripMenuItem1.Tag = "OpenIntubationDialog";
            // 
            // sapsToolStripMenuItem1
            // 
            this.sapsToolStripMenuItem1.ABC_Category = ElteNo.ABCCategory.B;
            this.sapsToolStripMenuItem1.ActionActivationType = ElteNo.ActionType.Attach;
            this.sapsToolStripMenuItem1.Category = ElteNo.ItemCategory.InsertTubeOrCannula;
            this.sapsToolStripMenuItem1.CustomActivateString = "";
            this.sapsToolStripMenuItem1.CustomDeactivateString = "";
            this.sapsToolStripMenuItem1.DocComponentName = "Server";
            this.sapsToolStripMenuItem1.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.sapsToolStripMenuItem1.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.sapsToolStripMenuItem1.Name = "sapsToolStripMenuItem1";
            this.sapsToolStripMenuItem1.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.sapsToolStripMenuItem1.ParameterName = "Oropharyngeal airway/main";
            resources.ApplyResources(this.sapsToolStripMenuItem1, "sapsToolStripMenuItem1");
            this.sapsToolStripMenuItem1.Tag = "Oropharyngeal airway";
            // 
            // nasopharyngealAirwayToolStripMenuItem1
            // 
            this.nasopharyngealAirwayToolStripMenuItem1.ABC_Category = ElteNo.ABCCategory.B;
            this.nasopharyngealAirwayToolStripMenuItem1.ActionActivationType = ElteNo.ActionType.Attach;
            this.nasopharyngealAirwayToolStripMenuItem1.Category = ElteNo.ItemCategory.InsertTubeOrCannula;
            this.nasopharyngealAirwayToolStripMenuItem1.CustomActivateString = "";
            this.nasopharyngealAirwayToolStripMenuItem1.CustomDeactivateString = "";
            this.nasopharyngealAirwayToolStripMenuItem1.DocComponentName = "Server";
            this.nasopharyngealAirwayToolStripMenuItem1.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.nasopharyngealAirwayToolStripMenuItem1.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.nasopharyngealAirwayToolStripMenuItem1.Name = "nasopharyngealAirwayToolStripMenuItem1";
            this.nasopharyngealAirwayToolStripMenuItem1.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.nasopharyngealAirwayToolStripMenuItem1.ParameterName = "Nasopharyngeal airway/main";
            resources.ApplyResources(this.nasopharyngealAirwayToolStripMenuItem1, "nasopharyngealAirwayToolStripMenuItem1");
            this.nasopharyngealAirwayToolStripMenuItem1.Tag = "Nasopharyngeal airway";
            // 
            // orogastricTubeToolStripMenuItem1
            // 
            this.orogastricTubeToolStripMenuItem1.ABC_Category = ElteNo.ABCCategory.E;
            this.orogastricTubeToolStripMenuItem1.ActionActivationType = ElteNo.ActionType.Attach;
            this.orogastricTubeToolStripMenuItem1.Category = ElteNo.ItemCategory.InsertTubeOrCannula;
            this.orogastricTubeToolStripMenuItem1.CustomActivateString = "";
            this.orogastricTubeToolStripMenuItem1.CustomDeactivateString = "";
            this.orogastricTubeToolStripMenuItem1.DocComponentName = "Server";
            this.orogastricTubeToolStripMenuItem1.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.orogastricTubeToolStripMenuItem1.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.orogastricTubeToolStripMenuItem1.Name = "orogastricTubeToolStripMenuItem1";
            this.orogastricTubeToolStripMenuItem1.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.orogastricTubeToolStripMenuItem1.ParameterName = "Orogastric tube/main";
            resources.ApplyResources(this.orogastricTubeToolStripMenuItem1, "orogastricTubeToolStripMenuItem1");
            this.orogastricTubeToolStripMenuItem1.Tag = "Orogastric tube";
            // 
            // nasogastricTubeToolStripMenuItem1
            // 
            this.nasogastricTubeToolStripMenuItem1.ABC_Category = ElteNo.ABCCategory.E;
            this.nasogastricTubeToolStripMenuItem1.ActionActivationType = ElteNo.ActionType.Attach;
            this.nasogastricTubeToolStripMenuItem1.Category = ElteNo.ItemCategory.InsertTubeOrCannula;
            this.nasogastricTubeToolStripMenuItem1.CustomActivateString = "";
            this.nasogastricTubeToolStripMenuItem1.CustomDeactivateString = "";
            this.nasogastricTubeToolStripMenuItem1.DocComponentName = "Server";
            this.nasogastricTubeToolStripMenuItem1.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.nasogastricTubeToolStripMenuItem1.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.nasogastricTubeToolStripMenuItem1.Name = "nasogastricTubeToolStripMenuItem1";
            this.nasogastricTubeToolStripMenuItem1.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.nasogastricTubeToolStripMenuItem1.ParameterName = "Nasogastric tube/main";
            resources.ApplyResources(this.nasogastricTubeToolStripMenuItem1, "nasogastricTubeToolStripMenuItem1");
            this.nasogastricTubeToolStripMenuItem1.Tag = "Nasogastric tube";
            // 
            // secureTubeSapsToolStripMenuItem
            // 
            this.secureTubeSapsToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.B;
            this.secureTubeSapsToolStripMenuItem.ActionActivationType = ElteNo.ActionType.Repetitive;
            this.secureTubeSapsToolStripMenuItem.Category = ElteNo.ItemCategory.InsertTubeOrCannula;
            this.secureTubeSapsToolStripMenuItem.CustomActivateString = "";
            this.secureTubeSapsToolStripMenuItem.CustomDeactivateString = "";
            this.secureTubeSapsToolStripMenuItem.DocComponentName = "Server";
            this.secureTubeSapsToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.secureTubeSapsToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.secureTubeSapsToolStripMenuItem.Name = "secureTubeSapsToolStripMenuItem";
            this.secureTubeSapsToolStripMenuItem.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.secureTubeSapsToolStripMenuItem.ParameterName = "Secure tube";
            resources.ApplyResources(this.secureTubeSapsToolStripMenuItem, "secureTubeSapsToolStripMenuItem");
            this.secureTubeSapsToolStripMenuItem.Tag = "Secure tube";
            // 
            // checkTubeSapsToolStripMenuItem
            // 
            this.checkTubeSapsToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.B;
            this.checkTubeSapsToolStripMenuItem.ActionActivationType = ElteNo.ActionType.None;
            this.checkTubeSapsToolStripMenuItem.Category = ElteNo.ItemCategory.InsertTubeOrCannula;
            this.checkTubeSapsToolStripMenuItem.CustomActivateString = "";
            this.checkTubeSapsToolStripMenuItem.CustomDeactivateString = "";
            this.checkTubeSapsToolStripMenuItem.DocComponentName = "Server";
            this.checkTubeSapsToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.checkTubeSapsToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.checkTubeSapsToolStripMenuItem.Name = "checkTubeSapsToolStripMenuItem";
            this.checkTubeSapsToolStripMenuItem.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.checkTubeSapsToolStripMenuItem.ParameterName = "Check tube/main";
            resources.ApplyResources(this.checkTubeSapsToolStripMenuItem, "checkTubeSapsToolStripMenuItem");
            this.checkTubeSapsToolStripMenuItem.Tag = "Check tube";
            // 
            // withdrawToolStripMenuItem
            // 
            this.withdrawToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.B;
            this.withdrawToolStripMenuItem.ActionActivationType = ElteNo.ActionType.None;
            this.withdrawToolStripMenuItem.Category = ElteNo.ItemCategory.InsertTubeOrCannula;
            this.withdrawToolStripMenuItem.CustomActivateString = "";
            this.withdrawToolStripMenuItem.CustomDeactivateString = "";
            this.withdrawToolStripMenuItem.DocComponentName = "Server";
            this.withdrawToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.withdrawToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.withdrawToolStripMenuItem.Name = "withdrawToolStripMenuItem";
            this.withdrawToolStripMenuItem.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.withdrawToolStripMenuItem.ParameterName = "Withdraw tube/main";
            resources.ApplyResources(this.withdrawToolStripMenuItem, "withdrawToolStripMenuItem");
            this.withdrawToolStripMenuItem.Tag = "Withdraw tube";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // simpleOxygenMaskToolStripMenuItem1
            // 
            this.simpleOxygenMaskToolStripMenuItem1.ABC_Category = ElteNo.ABCCategory.C;
            this.simpleOxygenMaskToolStripMenuItem1.ActionActivationType = ElteNo.ActionType.None;
            this.simpleOxygenMaskToolStripMenuItem1.Category = ElteNo.ItemCategory.MechanicalRprogramming;
            this.simpleOxygenMaskToolStripMenuItem1.CustomActivateString = "";
            this.simpleOxygenMaskToolStripMenuItem1.CustomDeactivateString = "";
            this.simpleOxygenMaskToolStripMenuItem1.DocComponentName = "Server";
            this.simpleOxygenMaskToolStripMenuItem1.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.simpleOxygenMaskToolStripMenuItem1.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.simpleOxygenMaskToolStripMenuItem1.Name = "simpleOxygenMaskToolStripMenuItem1";
            this.simpleOxygenMaskToolStripMenuItem1.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.simpleOxygenMaskToolStripMenuItem1.ParameterName = "";
            resources.ApplyResources(this.simpleOxygenMaskToolStripMenuItem1, "simpleOxygenMaskToolStripMenuItem1");
            this.simpleOxygenMaskToolStripMenuItem1.Tag = "OpenOxygenDialog";
            // 
            // suctionToolStripMenuItem1
            // 
            this.suctionToolStripMenuItem1.ABC_Category = ElteNo.ABCCategory.B;
            this.suctionToolStripMenuItem1.ActionActivationType = ElteNo.ActionType.None;
            this.suctionToolStripMenuItem1.Category = ElteNo.ItemCategory.MechanicalRprogramming;
            this.suctionToolStripMenuItem1.CustomActivateString = "";
            this.suctionToolStripMenuItem1.CustomDeactivateString = "";
            this.suctionToolStripMenuItem1.DocComponentName = "Server";
            this.suctionToolStripMenuItem1.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.suctionToolStripMenuItem1.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.suctionToolStripMenuItem1.Name = "suctionToolStripMenuItem1";
            this.suctionToolStripMenuItem1.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.suctionToolStripMenuItem1.ParameterName = "Suction/main";
            resources.ApplyResources(this.suctionToolStripMenuItem1, "suctionToolStripMenuItem1");
            this.suctionToolStripMenuItem1.Tag = "Suction";
            // 
            // trachealSuctioningToolStripMenuItem
            // 
            this.trachealSuctioningToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.BC;
            this.trachealSuctioningToolStripMenuItem.ActionActivationType = ElteNo.ActionType.None;
            this.trachealSuctioningToolStripMenuItem.Category = ElteNo.ItemCategory.MechanicalRprogramming;
            this.trachealSuctioningToolStripMenuItem.CustomActivateString = "";
            this.trachealSuctioningToolStripMenuItem.CustomDeactivateString = "";
            this.trachealSuctioningToolStripMenuItem.DocComponentName = "Server";
            this.trachealSuctioningToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.trachealSuctioningToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.trachealSuctioningToolStripMenuItem.Name = "trachealSuctioningToolStripMenuItem";
            this.trachealSuctioningToolStripMenuItem.One23_Category = ElteNo.One23Category.ExtraDocumentation;
            this.trachealSuctioningToolStripMenuItem.ParameterName = "Tracheal suctioning for culture/main";
            resources.ApplyResources(this.trachealSuctioningToolStripMenuItem, "trachealSuctioningToolStripMenuItem");
            this.trachealSuctioningToolStripMenuItem.Tag = "Tracheal suctioning";
            // 
            // giveWaterToolStripMenuItem
            // 
            this.giveWaterToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.BC;
            this.giveWaterToolStripMenuItem.ActionActivationType = ElteNo.ActionType.None;
            this.giveWaterToolStripMenuItem.Category = ElteNo.ItemCategory.MechanicalRprogramming;
            this.giveWaterToolStripMenuItem.CustomActivateString = "";
            this.giveWaterToolStripMenuItem.CustomDeactivateString = "";
            this.giveWaterToolStripMenuItem.DocComponentName = "Server";
            this.giveWaterToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.giveWaterToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.giveWaterToolStripMenuItem.Name = "giveWaterToolStripMenuItem";
            this.giveWaterToolStripMenuItem.One23_Category = ElteNo.One23Category.ExtraDocumentation;
            this.giveWaterToolStripMenuItem.ParameterName = "Give water/main";
            resources.ApplyResources(this.giveWaterToolStripMenuItem, "giveWaterToolStripMenuItem");
            this.giveWaterToolStripMenuItem.Tag = "Give water";
            // 
            // incentiveSpirometerToolStripMenuItem
            // 
            this.incentiveSpirometerToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.C;
            this.incentiveSpirometerToolStripMenuItem.ActionActivationType = ElteNo.ActionType.None;
            this.incentiveSpirometerToolStripMenuItem.Category = ElteNo.ItemCategory.MechanicalRprogramming;
            this.incentiveSpirometerToolStripMenuItem.CustomActivateString = "";
            this.incentiveSpirometerToolStripMenuItem.CustomDeactivateString = "";
            this.incentiveSpirometerToolStripMenuItem.DocComponentName = "Server";
            this.incentiveSpirometerToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.incentiveSpirometerToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.incentiveSpirometerToolStripMenuItem.Name = "incentiveSpirometerToolStripMenuItem";
            this.incentiveSpirometerToolStripMenuItem.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.incentiveSpirometerToolStripMenuItem.ParameterName = "Incentive spirometer/main";
            resources.ApplyResources(this.incentiveSpirometerToolStripMenuItem, "incentiveSpirometerToolStripMenuItem");
            this.incentiveSpirometerToolStripMenuItem.Tag = "Incentive spirometer";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // automaticEventsToolStripMenuItem1
            // 
            this.automaticEventsToolStripMenuItem1.ABC_Category = ElteNo.ABCCategory.A;
            this.automaticEventsToolStripMenuItem1.ActionActivationType = ElteNo.ActionType.None;
            this.automaticEventsToolStripMenuItem1.Category = ElteNo.ItemCategory.AutomaticEvents;
            this.automaticEventsToolStripMenuItem1.CustomActivateString = "";
            this.automaticEventsToolStripMenuItem1.CustomDeactivateString = "";
            this.automaticEventsToolStripMenuItem1.DocComponentName = "Server";
            this.automaticEventsToolStripMenuItem1.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.automaticEventsToolStripMenuItem1.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.automaticEventsToolStripMenuItem1.DropDown = this.MouthAutoMenu;
            this.automaticEventsToolStripMenuItem1.Name = "automaticEventsToolStripMenuItem1";
            this.automaticEventsToolStripMenuItem1.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.automaticEventsToolStripMenuItem1.ParameterName = "";
            resources.ApplyResources(this.automaticEventsToolStripMenuItem1, "automaticEventsToolStripMenuItem1");
            this.automaticEventsToolStripMenuItem1.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuItemClicked);
            // 
            // MouthAutoMenu
            // 
            resources.ApplyResources(this.MouthAutoMenu, "MouthAutoMenu");
            this.MouthAutoMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sapsToolStripMenuItem30,
            this.toolStripSeparator10,
            this.sapsToolStripMenuItem47,
            this.sapsToolStripMenuItem19,
            this.sapsToolStripMenuItem23});
            this.MouthAutoMenu.Name = "MouthAutoMenu";
            this.MouthAutoMenu.OwnerItem = this.automaticEventsToolStripMenuItem1;
            // 
            // sapsToolStripMenuItem30
            // 
            this.sapsToolStripMenuItem30.ABC_Category = ElteNo.ABCCategory.C;
            this.sapsToolStripMenuItem30.ActionActivationType = ElteNo.ActionType.Attach;
            this.sapsToolStripMenuItem30.Category = ElteNo.ItemCategory.Normal;
            this.sapsToolStripMenuItem30.CustomActivateString = "";
            this.sapsToolStripMenuItem30.CustomDeactivateString = "";
            this.sapsToolStripMenuItem30.DocComponentName = "Server";
            this.sapsToolStripMenuItem30.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.sapsToolStripMenuItem30.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.sapsToolStripMenuItem30.Name = "sapsToolStripMenuItem30";
            this.sapsToolStripMenuItem30.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.sapsToolStripMenuItem30.ParameterName = "Attach capnometer";
            resources.ApplyResources(this.sapsToolStripMenuItem30, "sapsToolStripMenuItem30");
            this.sapsToolStripMenuItem30.Tag = "Attach capnometer";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // sapsToolStripMenuItem47
            // 
            this.sapsToolStripMenuItem47.ABC_Category = ElteNo.ABCCategory.B;
            this.sapsToolStripMenuItem47.ActionActivationType = ElteNo.ActionType.Repetitive;
            this.sapsToolStripMenuItem47.Category = ElteNo.ItemCategory.MechanicalRprogramming;
            this.sapsToolStripMenuItem47.CustomActivateString = "";
            this.sapsToolStripMenuItem47.CustomDeactivateString = "";
            this.sapsToolStripMenuItem47.DocComponentName = "Server";
            this.sapsToolStripMenuItem47.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.sapsToolStripMenuItem47.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.sapsToolStripMenuItem47.Name = "sapsToolStripMenuItem47";
            this.sapsToolStripMenuItem47.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.sapsToolStripMenuItem47.ParameterName = "Head-tilt/ chin-lift/main";
            resources.ApplyResources(this.sapsToolStripMenuItem47, "sapsToolStripMenuItem47");
            this.sapsToolStripMenuItem47.Tag = "Head tilt/chin lift";
            // 
            // sapsToolStripMenuItem19
            // 
            this.sapsToolStripMenuItem19.ABC_Category = ElteNo.ABCCategory.B;
            this.sapsToolStripMenuItem19.ActionActivationType = ElteNo.ActionType.Repetitive;
            this.sapsToolStripMenuItem19.Category = ElteNo.ItemCategory.MechanicalRprogramming;
            this.sapsToolStripMenuItem19.CustomActivateString = "";
            this.sapsToolStripMenuItem19.CustomDeactivateString = "";
            this.sapsToolStripMenuItem19.DocComponentName = "Server";
            this.sapsToolStripMenuItem19.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.sapsToolStripMenuItem19.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.sapsToolStripMenuItem19.Name = "sapsToolStripMenuItem19";
            this.sapsToolStripMenuItem19.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.sapsToolStripMenuItem19.ParameterName = "Jaw thrust/main";
            resources.ApplyResources(this.sapsToolStripMenuItem19, "sapsToolStripMenuItem19");
            this.sapsToolStripMenuItem19.Tag = "Jaw thrust";
            // 
            // sapsToolStripMenuItem23
            // 
            this.sapsToolStripMenuItem23.ABC_Category = ElteNo.ABCCategory.C;
            this.sapsToolStripMenuItem23.ActionActivationType = ElteNo.ActionType.None;
            this.sapsToolStripMenuItem23.Category = ElteNo.ItemCategory.MechanicalRprogramming;
            this.sapsToolStripMenuItem23.CustomActivateString = "";
            this.sapsToolStripMenuItem23.CustomDeactivateString = "";
            this.sapsToolStripMenuItem23.DocComponentName = "Server";
            this.sapsToolStripMenuItem23.DocComponentType = ElteNo.ComponentType.Zalrevel;
            this.sapsToolStripMenuItem23.DocConnectionType = ElteNo.ConnectionType.Zalrevel;
            this.sapsToolStripMenuItem23.Name = "sapsToolStripMenuItem23";
            this.sapsToolStripMenuItem23.One23_Category = ElteNo.One23Category.ABCAirWay1;
            this.sapsToolStripMenuItem23.ParameterName = "artificialVentilations";
            resources.ApplyResources(this.sapsToolStripMenuItem23, "sapsToolStripMenuItem23");
            this.sapsToolStripMenuItem23.Tag = "Ventilations";
            // 
            // ArmMenu
            // 
            resources.ApplyResources(this.ArmMenu, "ArmMenu");
            this.ArmMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sapsHeadingMenuItem4,
            this.capillaryRefillTimeToolStripMenuItem,
            this.checkTheSkinToolStripMenuItem2,
            this.temperatureSapsToolStripMenuItemArm,
            this.tapAndTouchSapsToolStripMenuItemArm,
            this.toolStripSeparator21,
            this.insertIVToolStripMenuItem,
            this.drugsToolStripMenuItem,
            this.flushWithSalineToolStripMenuItem,
            this.toolStripSeparator6,
            this.sapsToolStripMenuItem33,
            this.toolStripSeparator19,
            this.arterialBloodSampleToolStripMenuItem,
            this.venousBloodSampleSapsToolStripMenuItem,
            this.bloodCultureToolStripMenuItem,
            this.measureGlucoseToolStripMenuItem,
            this.troponinLevelToolStripMenuItem,
            this.toolStripSeparator3,
            this.automaticSapsToolStripMenuItem});
            this.ArmMenu.MinimumSize = new System.Drawing.Size(260, 0);
            this.ArmMenu.Name = "ArmMenu";
            this.ArmMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ArmMenu_Opening);
            this.ArmMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuItemClicked);
            // 
            // sapsHeadingMenuItem4
            // 
            this.sapsHeadingMenuItem4.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.sapsHeadingMenuItem4, "sapsHeadingMenuItem4");
            this.sapsHeadingMenuItem4.Name = "sapsHeadingMenuItem4";
            // 
            // capillaryRefillTimeToolStripMenuItem
            // 
            this.capillaryRefillTimeToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.D;
            this.capillaryRefillTimeToolStripMenuItem.ActionActivationType = ElteNo.ActionType.None;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }
    }
}
