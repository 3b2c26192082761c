using Lleap.Ui.Base.Bases.UserControls;
using ElteNo.Util;
using ElteNo.Properties;

namespace ElteNo
{
    public partial class ManikinEventMenu : LleapBaseWinFormsUserControl
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManikinEventMenu));
            // 
            // checkTheSkinToolStripMenuItem4
            // 
            this.checkTheSkinToolStripMenuItem4.ParameterName = "Check skin/main";
            resources.ApplyResources(this.checkTheSkinToolStripMenuItem4, "checkTheSkinToolStripMenuItem4");
            this.checkTheSkinToolStripMenuItem4.Tag = "Check the skin";
            // 
            // headtotoeExaminationToolStripMenuItemBowel
            // 
            this.headtotoeExaminationToolStripMenuItemBowel.ABC_Category = ElteNo.ABCCategory.Circulation;
            this.headtotoeExaminationToolStripMenuItemBowel.ActionActivationType = ElteNo.ActionType.Click;
            this.headtotoeExaminationToolStripMenuItemBowel.Category = ElteNo.ItemCategory.Assessment;
            this.headtotoeExaminationToolStripMenuItemBowel.CustomActivateString = "";
            this.headtotoeExaminationToolStripMenuItemBowel.CustomDeactivateString = "";
            this.headtotoeExaminationToolStripMenuItemBowel.DocComponentName = "Server";
            this.headtotoeExaminationToolStripMenuItemBowel.DocComponentType = ElteNo.ComponentType.Main;
            this.headtotoeExaminationToolStripMenuItemBowel.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.headtotoeExaminationToolStripMenuItemBowel.Name = "headtotoeExaminationToolStripMenuItemBowel";
            this.headtotoeExaminationToolStripMenuItemBowel.One23_Category = ElteNo.One23Category.None;
            this.headtotoeExaminationToolStripMenuItemBowel.ParameterName = "Head-to-toe examination/main";
            resources.ApplyResources(this.headtotoeExaminationToolStripMenuItemBowel, "headtotoeExaminationToolStripMenuItemBowel");
            this.headtotoeExaminationToolStripMenuItemBowel.Tag = "Head-to-toe examination";
            // 
            // ultrasoundHandHeldToolStripMenuItem
            // 
            this.ultrasoundHandHeldToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Circulation;
            this.ultrasoundHandHeldToolStripMenuItem.ActionActivationType = ElteNo.ActionType.Click;
            this.ultrasoundHandHeldToolStripMenuItem.Category = ElteNo.ItemCategory.Assessment;
            this.ultrasoundHandHeldToolStripMenuItem.CustomActivateString = "";
            this.ultrasoundHandHeldToolStripMenuItem.CustomDeactivateString = "";
            this.ultrasoundHandHeldToolStripMenuItem.DocComponentName = "Server";
            this.ultrasoundHandHeldToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Main;
            this.ultrasoundHandHeldToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.ultrasoundHandHeldToolStripMenuItem.Name = "ultrasoundHandHeldToolStripMenuItem";
            this.ultrasoundHandHeldToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
            this.ultrasoundHandHeldToolStripMenuItem.ParameterName = "Ultrasound hand held/main";
            resources.ApplyResources(this.ultrasoundHandHeldToolStripMenuItem, "ultrasoundHandHeldToolStripMenuItem");
            this.ultrasoundHandHeldToolStripMenuItem.Tag = "Ultrasound hand held";
            // 
            // toolStripSeparator33
            // 
            this.toolStripSeparator33.Name = "toolStripSeparator33";
            resources.ApplyResources(this.toolStripSeparator33, "toolStripSeparator33");
            // 
            // abdominalThrustSapsToolStripMenuItem
            // 
            this.abdominalThrustSapsToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Airway;
            this.abdominalThrustSapsToolStripMenuItem.ActionActivationType = ElteNo.ActionType.Click;
            this.abdominalThrustSapsToolStripMenuItem.Category = ElteNo.ItemCategory.Equipment;
            this.abdominalThrustSapsToolStripMenuItem.CustomActivateString = "";
            this.abdominalThrustSapsToolStripMenuItem.CustomDeactivateString = "";
            this.abdominalThrustSapsToolStripMenuItem.DocComponentName = "Server";
            this.abdominalThrustSapsToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Main;
            this.abdominalThrustSapsToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.abdominalThrustSapsToolStripMenuItem.Name = "abdominalThrustSapsToolStripMenuItem";
            this.abdominalThrustSapsToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
            this.abdominalThrustSapsToolStripMenuItem.ParameterName = "Abdominal thrust/main";
            resources.ApplyResources(this.abdominalThrustSapsToolStripMenuItem, "abdominalThrustSapsToolStripMenuItem");
            this.abdominalThrustSapsToolStripMenuItem.Tag = "Abdominal thrust";
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            resources.ApplyResources(this.toolStripSeparator24, "toolStripSeparator24");
            // 
            // lumbarPunctureToolStripMenuItem
            // 
            this.lumbarPunctureToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Disability;
            this.lumbarPunctureToolStripMenuItem.ActionActivationType = ElteNo.ActionType.Click;
            this.lumbarPunctureToolStripMenuItem.Category = ElteNo.ItemCategory.PunctureActions;
            this.lumbarPunctureToolStripMenuItem.CustomActivateString = "";
            this.lumbarPunctureToolStripMenuItem.CustomDeactivateString = "";
            this.lumbarPunctureToolStripMenuItem.DocComponentName = "Server";
            this.lumbarPunctureToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Main;
            this.lumbarPunctureToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.lumbarPunctureToolStripMenuItem.Name = "lumbarPunctureToolStripMenuItem";
            this.lumbarPunctureToolStripMenuItem.One23_Category = ElteNo.One23Category.Order;
            this.lumbarPunctureToolStripMenuItem.ParameterName = "artificialLumbarPuncture";
            resources.ApplyResources(this.lumbarPunctureToolStripMenuItem, "lumbarPunctureToolStripMenuItem");
            this.lumbarPunctureToolStripMenuItem.Tag = "Lumbar puncture";
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
            // 
            // sapsToolStripMenuItem63
            // 
            this.sapsToolStripMenuItem63.ABC_Category = ElteNo.ABCCategory.None;
            this.sapsToolStripMenuItem63.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem63.Category = ElteNo.ItemCategory.AutoButtons;
            this.sapsToolStripMenuItem63.CustomActivateString = "";
            this.sapsToolStripMenuItem63.CustomDeactivateString = "";
            this.sapsToolStripMenuItem63.DocComponentName = "Server";
            this.sapsToolStripMenuItem63.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem63.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem63.DropDown = this.BowelAutoMenu;
            this.sapsToolStripMenuItem63.Name = "sapsToolStripMenuItem63";
            this.sapsToolStripMenuItem63.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem63.ParameterName = "";
            resources.ApplyResources(this.sapsToolStripMenuItem63, "sapsToolStripMenuItem63");
            // 
            // BowelAutoMenu
            // 
            resources.ApplyResources(this.BowelAutoMenu, "BowelAutoMenu");
            this.BowelAutoMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stomachDistentionSapsToolStripMenuItem});
            this.BowelAutoMenu.Name = "BowelAutoMenu";
            this.BowelAutoMenu.OwnerItem = this.sapsToolStripMenuItem63;
            // 
            // stomachDistentionSapsToolStripMenuItem
            // 
            this.stomachDistentionSapsToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Airway;
            this.stomachDistentionSapsToolStripMenuItem.ActionActivationType = ElteNo.ActionType.Repeat;
            this.stomachDistentionSapsToolStripMenuItem.Category = ElteNo.ItemCategory.Equipment;
            this.stomachDistentionSapsToolStripMenuItem.CustomActivateString = "";
            this.stomachDistentionSapsToolStripMenuItem.CustomDeactivateString = "";
            this.stomachDistentionSapsToolStripMenuItem.DocComponentName = "Server";
            this.stomachDistentionSapsToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Main;
            this.stomachDistentionSapsToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.stomachDistentionSapsToolStripMenuItem.Name = "stomachDistentionSapsToolStripMenuItem";
            this.stomachDistentionSapsToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
            this.stomachDistentionSapsToolStripMenuItem.ParameterName = "Stomach inflation/main";
            resources.ApplyResources(this.stomachDistentionSapsToolStripMenuItem, "stomachDistentionSapsToolStripMenuItem");
            this.stomachDistentionSapsToolStripMenuItem.Tag = "Stomach distention";
            // 
            // PelvisMenu
            // 
            resources.ApplyResources(this.PelvisMenu, "PelvisMenu");
            this.PelvisMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sapsHeadingMenuItem7,
            this.sapsToolStripMenuItemPelvis,
            this.headtotoeExaminationToolStripMenuItem4,
            this.checkUrinaryOutputToolStripMenuItem,
            this.toolStripSeparator35,
            this.insertIVToolStripMenuItem1,
            this.drugsToolStripMenuItem14,
            this.flushToolStripMenuItem15,
            this.toolStripSeparator37,
            this.sapsToolStripMenuItem3});
            this.PelvisMenu.MinimumSize = new System.Drawing.Size(260, 0);
            this.PelvisMenu.Name = "PelvisMenu";
            this.PelvisMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuItemClicked);
            // 
            // sapsHeadingMenuItem7
            // 
            this.sapsHeadingMenuItem7.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.sapsHeadingMenuItem7, "sapsHeadingMenuItem7");
            this.sapsHeadingMenuItem7.Name = "sapsHeadingMenuItem7";
            // 
            // sapsToolStripMenuItemPelvis
            // 
            this.sapsToolStripMenuItemPelvis.ABC_Category = ElteNo.ABCCategory.Circulation;
            this.sapsToolStripMenuItemPelvis.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItemPelvis.Category = ElteNo.ItemCategory.Assessment;
            this.sapsToolStripMenuItemPelvis.CustomActivateString = "";
            this.sapsToolStripMenuItemPelvis.CustomDeactivateString = "";
            this.sapsToolStripMenuItemPelvis.DocComponentName = "Server";
            this.sapsToolStripMenuItemPelvis.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItemPelvis.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItemPelvis.Name = "sapsToolStripMenuItemPelvis";
            this.sapsToolStripMenuItemPelvis.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItemPelvis.ParameterName = "Temperature/main";
            resources.ApplyResources(this.sapsToolStripMenuItemPelvis, "sapsToolStripMenuItemPelvis");
            this.sapsToolStripMenuItemPelvis.Tag = "Temperature";
            // 
            // headtotoeExaminationToolStripMenuItem4
            // 
            this.headtotoeExaminationToolStripMenuItem4.ABC_Category = ElteNo.ABCCategory.Circulation;
            this.headtotoeExaminationToolStripMenuItem4.ActionActivationType = ElteNo.ActionType.Click;
            this.headtotoeExaminationToolStripMenuItem4.Category = ElteNo.ItemCategory.Assessment;
            this.headtotoeExaminationToolStripMenuItem4.CustomActivateString = "";
            this.headtotoeExaminationToolStripMenuItem4.CustomDeactivateString = "";
            this.headtotoeExaminationToolStripMenuItem4.DocComponentName = "Server";
            this.headtotoeExaminationToolStripMenuItem4.DocComponentType = ElteNo.ComponentType.Main;
            this.headtotoeExaminationToolStripMenuItem4.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.headtotoeExaminationToolStripMenuItem4.Name = "headtotoeExaminationToolStripMenuItem4";
            this.headtotoeExaminationToolStripMenuItem4.One23_Category = ElteNo.One23Category.None;
            this.headtotoeExaminationToolStripMenuItem4.ParameterName = "Head-to-toe examination/main";
            resources.ApplyResources(this.headtotoeExaminationToolStripMenuItem4, "headtotoeExaminationToolStripMenuItem4");
            this.headtotoeExaminationToolStripMenuItem4.Tag = "Head-to-toe examination";
            // 
            // checkUrinaryOutputToolStripMenuItem
            // 
            this.checkUrinaryOutputToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Breathing;
            this.checkUrinaryOutputToolStripMenuItem.ActionActivationType = ElteNo.ActionType.Click;
            this.checkUrinaryOutputToolStripMenuItem.Category = ElteNo.ItemCategory.Assessment;
            this.checkUrinaryOutputToolStripMenuItem.CustomActivateString = "";
            this.checkUrinaryOutputToolStripMenuItem.CustomDeactivateString = "";
            this.checkUrinaryOutputToolStripMenuItem.DocComponentName = "Server";
            this.checkUrinaryOutputToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Main;
            this.checkUrinaryOutputToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.checkUrinaryOutputToolStripMenuItem.Name = "checkUrinaryOutputToolStripMenuItem";
            this.checkUrinaryOutputToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
            this.checkUrinaryOutputToolStripMenuItem.ParameterName = "Check urinary output/main";
            resources.ApplyResources(this.checkUrinaryOutputToolStripMenuItem, "checkUrinaryOutputToolStripMenuItem");
            this.checkUrinaryOutputToolStripMenuItem.Tag = "Check urinary output";
            // 
            // toolStripSeparator35
            // 
            this.toolStripSeparator35.Name = "toolStripSeparator35";
            resources.ApplyResources(this.toolStripSeparator35, "toolStripSeparator35");
            // 
            // insertIVToolStripMenuItem1
            // 
            this.insertIVToolStripMenuItem1.ABC_Category = ElteNo.ABCCategory.Disability;
            this.insertIVToolStripMenuItem1.ActionActivationType = ElteNo.ActionType.Click;
            this.insertIVToolStripMenuItem1.Category = ElteNo.ItemCategory.Injections;
            this.insertIVToolStripMenuItem1.CustomActivateString = "";
            this.insertIVToolStripMenuItem1.CustomDeactivateString = "";
            this.insertIVToolStripMenuItem1.DocComponentName = "Server";
            this.insertIVToolStripMenuItem1.DocComponentType = ElteNo.ComponentType.Main;
            this.insertIVToolStripMenuItem1.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.insertIVToolStripMenuItem1.Name = "insertIVToolStripMenuItem1";
            this.insertIVToolStripMenuItem1.One23_Category = ElteNo.One23Category.Order;
            this.insertIVToolStripMenuItem1.ParameterName = "Insert IV global";
            resources.ApplyResources(this.insertIVToolStripMenuItem1, "insertIVToolStripMenuItem1");
            this.insertIVToolStripMenuItem1.Tag = "Insert IV";
            // 
            // drugsToolStripMenuItem14
            // 
            this.drugsToolStripMenuItem14.ABC_Category = ElteNo.ABCCategory.Disability;
            this.drugsToolStripMenuItem14.ActionActivationType = ElteNo.ActionType.Click;
            this.drugsToolStripMenuItem14.Category = ElteNo.ItemCategory.Injections;
            this.drugsToolStripMenuItem14.CustomActivateString = "";
            this.drugsToolStripMenuItem14.CustomDeactivateString = "";
            this.drugsToolStripMenuItem14.DocComponentName = "Server";
            this.drugsToolStripMenuItem14.DocComponentType = ElteNo.ComponentType.Main;
            this.drugsToolStripMenuItem14.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.drugsToolStripMenuItem14.Name = "drugsToolStripMenuItem14";
            this.drugsToolStripMenuItem14.One23_Category = ElteNo.One23Category.Order;
            this.drugsToolStripMenuItem14.ParameterName = "";
            resources.ApplyResources(this.drugsToolStripMenuItem14, "drugsToolStripMenuItem14");
            this.drugsToolStripMenuItem14.Tag = "OpenDrugsDialog";
            // 
            // flushToolStripMenuItem15
            // 
            this.flushToolStripMenuItem15.ABC_Category = ElteNo.ABCCategory.Disability;
            this.flushToolStripMenuItem15.ActionActivationType = ElteNo.ActionType.Click;
            this.flushToolStripMenuItem15.Category = ElteNo.ItemCategory.Injections;
            this.flushToolStripMenuItem15.CustomActivateString = "";
            this.flushToolStripMenuItem15.CustomDeactivateString = "";
            this.flushToolStripMenuItem15.DocComponentName = "Server";
            this.flushToolStripMenuItem15.DocComponentType = ElteNo.ComponentType.Main;
            this.flushToolStripMenuItem15.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.flushToolStripMenuItem15.Name = "flushToolStripMenuItem15";
            this.flushToolStripMenuItem15.One23_Category = ElteNo.One23Category.Order;
            this.flushToolStripMenuItem15.ParameterName = "Flush with Saline";
            resources.ApplyResources(this.flushToolStripMenuItem15, "flushToolStripMenuItem15");
            this.flushToolStripMenuItem15.Tag = "Flush with saline";
            // 
            // toolStripSeparator37
            // 
            this.toolStripSeparator37.Name = "toolStripSeparator37";
            resources.ApplyResources(this.toolStripSeparator37, "toolStripSeparator37");
            // 
            // sapsToolStripMenuItem3
            // 
            this.sapsToolStripMenuItem3.ABC_Category = ElteNo.ABCCategory.None;
            this.sapsToolStripMenuItem3.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem3.Category = ElteNo.ItemCategory.AutoButtons;
            this.sapsToolStripMenuItem3.CustomActivateString = "";
            this.sapsToolStripMenuItem3.CustomDeactivateString = "";
            this.sapsToolStripMenuItem3.DocComponentName = "Server";
            this.sapsToolStripMenuItem3.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem3.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem3.DropDown = this.PelvisAutoMenu;
            this.sapsToolStripMenuItem3.Name = "sapsToolStripMenuItem3";
            this.sapsToolStripMenuItem3.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem3.ParameterName = "";
            resources.ApplyResources(this.sapsToolStripMenuItem3, "sapsToolStripMenuItem3");
            // 
            // PelvisAutoMenu
            // 
            resources.ApplyResources(this.PelvisAutoMenu, "PelvisAutoMenu");
            this.PelvisAutoMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sapsToolStripMenuItem43,
            this.toolStripSeparator14,
            this.checkPulseToolStripMenuItemPelvis});
            this.PelvisAutoMenu.Name = "PelvisAutoMenu";
            this.PelvisAutoMenu.OwnerItem = this.sapsToolStripMenuItem3;
            // 
            // sapsToolStripMenuItem43
            // 
            this.sapsToolStripMenuItem43.ABC_Category = ElteNo.ABCCategory.Breathing;
            this.sapsToolStripMenuItem43.ActionActivationType = ElteNo.ActionType.Toggle;
            this.sapsToolStripMenuItem43.Category = ElteNo.ItemCategory.Equipment;
            this.sapsToolStripMenuItem43.CustomActivateString = "";
            this.sapsToolStripMenuItem43.CustomDeactivateString = "";
            this.sapsToolStripMenuItem43.DocComponentName = "Server";
            this.sapsToolStripMenuItem43.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem43.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem43.Name = "sapsToolStripMenuItem43";
            this.sapsToolStripMenuItem43.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem43.ParameterName = "Urinary catheter/main";
            resources.ApplyResources(this.sapsToolStripMenuItem43, "sapsToolStripMenuItem43");
            this.sapsToolStripMenuItem43.Tag = "Urinary catheter";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // checkPulseToolStripMenuItemPelvis
            // 
            this.checkPulseToolStripMenuItemPelvis.ABC_Category = ElteNo.ABCCategory.Breathing;
            this.checkPulseToolStripMenuItemPelvis.ActionActivationType = ElteNo.ActionType.Click;
            this.checkPulseToolStripMenuItemPelvis.Category = ElteNo.ItemCategory.Assessment;
            this.checkPulseToolStripMenuItemPelvis.CustomActivateString = "";
            this.checkPulseToolStripMenuItemPelvis.CustomDeactivateString = "";
            this.checkPulseToolStripMenuItemPelvis.DocComponentName = "Server";
            this.checkPulseToolStripMenuItemPelvis.DocComponentType = ElteNo.ComponentType.Main;
            this.checkPulseToolStripMenuItemPelvis.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.checkPulseToolStripMenuItemPelvis.Name = "checkPulseToolStripMenuItemPelvis";
            this.checkPulseToolStripMenuItemPelvis.One23_Category = ElteNo.One23Category.None;
            this.checkPulseToolStripMenuItemPelvis.ParameterName = "Check pulse/main";
            resources.ApplyResources(this.checkPulseToolStripMenuItemPelvis, "checkPulseToolStripMenuItemPelvis");
            this.checkPulseToolStripMenuItemPelvis.Tag = "Check pulse";
            // 
            // ThighMenu
            // 
            resources.ApplyResources(this.ThighMenu, "ThighMenu");
            this.ThighMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sapsHeadingMenuItem8,
            this.tapAndTouchSapsToolStripMenuItemThigh,
            this.checkTheSkinToolStripMenuItemThigh,
            this.sapsToolStripMenuItem13,
            this.headtotoeExaminationToolStripMenuItem5,
            this.sapsToolStripMenuItem55,
            this.toolStripSeparator41,
            this.sapsToolStripMenuItem9,
            this.sapsToolStripMenuItem8,
            this.sapsToolStripMenuItem54,
            this.sapsToolStripMenuItem7,
            this.toolStripSeparator7,
            this.sapsToolStripMenuItem41,
            this.sapsToolStripMenuItem34,
            this.toolStripSeparator34,
            this.sapsToolStripMenuItem10,
            this.sapsToolStripMenuItem11,
            this.sapsToolStripMenuItem12,
            this.toolStripSeparator39,
            this.sapsToolStripMenuItem4});
            this.ThighMenu.MinimumSize = new System.Drawing.Size(260, 0);
            this.ThighMenu.Name = "ThighMenu";
            this.ThighMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuItemClicked);
            // 
            // sapsHeadingMenuItem8
            // 
            this.sapsHeadingMenuItem8.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.sapsHeadingMenuItem8, "sapsHeadingMenuItem8");
            this.sapsHeadingMenuItem8.Name = "sapsHeadingMenuItem8";
            // 
            // tapAndTouchSapsToolStripMenuItemThigh
            // 
            this.tapAndTouchSapsToolStripMenuItemThigh.ABC_Category = ElteNo.ABCCategory.None;
            this.tapAndTouchSapsToolStripMenuItemThigh.ActionActivationType = ElteNo.ActionType.Click;
            this.tapAndTouchSapsToolStripMenuItemThigh.Category = ElteNo.ItemCategory.Assessment;
            this.tapAndTouchSapsToolStripMenuItemThigh.CustomActivateString = "";
            this.tapAndTouchSapsToolStripMenuItemThigh.CustomDeactivateString = "";
            this.tapAndTouchSapsToolStripMenuItemThigh.DocComponentName = "Server";
            this.tapAndTouchSapsToolStripMenuItemThigh.DocComponentType = ElteNo.ComponentType.Main;
            this.tapAndTouchSapsToolStripMenuItemThigh.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.tapAndTouchSapsToolStripMenuItemThigh.Name = "tapAndTouchSapsToolStripMenuItemThigh";
            this.tapAndTouchSapsToolStripMenuItemThigh.One23_Category = ElteNo.One23Category.None;
            this.tapAndTouchSapsToolStripMenuItemThigh.ParameterName = "Tap and touch/main";
            resources.ApplyResources(this.tapAndTouchSapsToolStripMenuItemThigh, "tapAndTouchSapsToolStripMenuItemThigh");
            this.tapAndTouchSapsToolStripMenuItemThigh.Tag = "Tap and touch";
            // 
            // checkTheSkinToolStripMenuItemThigh
            // 
            this.checkTheSkinToolStripMenuItemThigh.ABC_Category = ElteNo.ABCCategory.Circulation;
            this.checkTheSkinToolStripMenuItemThigh.ActionActivationType = ElteNo.ActionType.Click;
            this.checkTheSkinToolStripMenuItemThigh.Category = ElteNo.ItemCategory.Assessment;
            this.checkTheSkinToolStripMenuItemThigh.CustomActivateString = "";
            this.checkTheSkinToolStripMenuItemThigh.CustomDeactivateString = "";
            this.checkTheSkinToolStripMenuItemThigh.DocComponentName = "Server";
            this.checkTheSkinToolStripMenuItemThigh.DocComponentType = ElteNo.ComponentType.Main;
            this.checkTheSkinToolStripMenuItemThigh.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.checkTheSkinToolStripMenuItemThigh.Name = "checkTheSkinToolStripMenuItemThigh";
            this.checkTheSkinToolStripMenuItemThigh.One23_Category = ElteNo.One23Category.None;
            this.checkTheSkinToolStripMenuItemThigh.ParameterName = "Check skin/main";
            resources.ApplyResources(this.checkTheSkinToolStripMenuItemThigh, "checkTheSkinToolStripMenuItemThigh");
            this.checkTheSkinToolStripMenuItemThigh.Tag = "Check the skin";
            // 
            // sapsToolStripMenuItem13
            // 
            this.sapsToolStripMenuItem13.ABC_Category = ElteNo.ABCCategory.Circulation;
            this.sapsToolStripMenuItem13.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem13.Category = ElteNo.ItemCategory.Assessment;
            this.sapsToolStripMenuItem13.CustomActivateString = "";
            this.sapsToolStripMenuItem13.CustomDeactivateString = "";
            this.sapsToolStripMenuItem13.DocComponentName = "Server";
            this.sapsToolStripMenuItem13.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem13.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem13.Name = "sapsToolStripMenuItem13";
            this.sapsToolStripMenuItem13.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem13.ParameterName = "Ultrasound hand held/main";
            resources.ApplyResources(this.sapsToolStripMenuItem13, "sapsToolStripMenuItem13");
            this.sapsToolStripMenuItem13.Tag = "Ultrasound hand held";
            // 
            // headtotoeExaminationToolStripMenuItem5
            // 
            this.headtotoeExaminationToolStripMenuItem5.ABC_Category = ElteNo.ABCCategory.Circulation;
            this.headtotoeExaminationToolStripMenuItem5.ActionActivationType = ElteNo.ActionType.Click;
            this.headtotoeExaminationToolStripMenuItem5.Category = ElteNo.ItemCategory.Assessment;
            this.headtotoeExaminationToolStripMenuItem5.CustomActivateString = "";
            this.headtotoeExaminationToolStripMenuItem5.CustomDeactivateString = "";
            this.headtotoeExaminationToolStripMenuItem5.DocComponentName = "Server";
            this.headtotoeExaminationToolStripMenuItem5.DocComponentType = ElteNo.ComponentType.Main;
            this.headtotoeExaminationToolStripMenuItem5.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.headtotoeExaminationToolStripMenuItem5.Name = "headtotoeExaminationToolStripMenuItem5";
            this.headtotoeExaminationToolStripMenuItem5.One23_Category = ElteNo.One23Category.None;
            this.headtotoeExaminationToolStripMenuItem5.ParameterName = "Head-to-toe examination/main";
            resources.ApplyResources(this.headtotoeExaminationToolStripMenuItem5, "headtotoeExaminationToolStripMenuItem5");
            this.headtotoeExaminationToolStripMenuItem5.Tag = "Head-to-toe examination";
            // 
            // sapsToolStripMenuItem55
            // 
            this.sapsToolStripMenuItem55.ABC_Category = ElteNo.ABCCategory.Breathing;
            this.sapsToolStripMenuItem55.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem55.Category = ElteNo.ItemCategory.Assessment;
            this.sapsToolStripMenuItem55.CustomActivateString = "";
            this.sapsToolStripMenuItem55.CustomDeactivateString = "";
            this.sapsToolStripMenuItem55.DocComponentName = "Server";
            this.sapsToolStripMenuItem55.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem55.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem55.Name = "sapsToolStripMenuItem55";
            this.sapsToolStripMenuItem55.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem55.ParameterName = "Blood pressure/auscilatory/main";
            resources.ApplyResources(this.sapsToolStripMenuItem55, "sapsToolStripMenuItem55");
            this.sapsToolStripMenuItem55.Tag = "Blood pressure";
            // 
            // toolStripSeparator41
            // 
            this.toolStripSeparator41.Name = "toolStripSeparator41";
            resources.ApplyResources(this.toolStripSeparator41, "toolStripSeparator41");
            // 
            // sapsToolStripMenuItem9
            // 
            this.sapsToolStripMenuItem9.ABC_Category = ElteNo.ABCCategory.Disability;
            this.sapsToolStripMenuItem9.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem9.Category = ElteNo.ItemCategory.Injections;
            this.sapsToolStripMenuItem9.CustomActivateString = "";
            this.sapsToolStripMenuItem9.CustomDeactivateString = "";
            this.sapsToolStripMenuItem9.DocComponentName = "Server";
            this.sapsToolStripMenuItem9.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem9.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem9.Name = "sapsToolStripMenuItem9";
            this.sapsToolStripMenuItem9.One23_Category = ElteNo.One23Category.Order;
            this.sapsToolStripMenuItem9.ParameterName = "";
            resources.ApplyResources(this.sapsToolStripMenuItem9, "sapsToolStripMenuItem9");
            this.sapsToolStripMenuItem9.Tag = "OpenDrugsDialog";
            // 
            // sapsToolStripMenuItem8
            // 
            this.sapsToolStripMenuItem8.ABC_Category = ElteNo.ABCCategory.Disability;
            this.sapsToolStripMenuItem8.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem8.Category = ElteNo.ItemCategory.Injections;
            this.sapsToolStripMenuItem8.CustomActivateString = "";
            this.sapsToolStripMenuItem8.CustomDeactivateString = "";
            this.sapsToolStripMenuItem8.DocComponentName = "Server";
            this.sapsToolStripMenuItem8.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem8.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem8.Name = "sapsToolStripMenuItem8";
            this.sapsToolStripMenuItem8.One23_Category = ElteNo.One23Category.Order;
            this.sapsToolStripMenuItem8.ParameterName = "Insert IV global";
            resources.ApplyResources(this.sapsToolStripMenuItem8, "sapsToolStripMenuItem8");
            this.sapsToolStripMenuItem8.Tag = "Insert IV";
            // 
            // sapsToolStripMenuItem54
            // 
            this.sapsToolStripMenuItem54.ABC_Category = ElteNo.ABCCategory.Disability;
            this.sapsToolStripMenuItem54.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem54.Category = ElteNo.ItemCategory.Injections;
            this.sapsToolStripMenuItem54.CustomActivateString = "";
            this.sapsToolStripMenuItem54.CustomDeactivateString = "";
            this.sapsToolStripMenuItem54.DocComponentName = "Server";
            this.sapsToolStripMenuItem54.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem54.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem54.Name = "sapsToolStripMenuItem54";
            this.sapsToolStripMenuItem54.One23_Category = ElteNo.One23Category.Order;
            this.sapsToolStripMenuItem54.ParameterName = "Insert IO global";
            resources.ApplyResources(this.sapsToolStripMenuItem54, "sapsToolStripMenuItem54");
            this.sapsToolStripMenuItem54.Tag = "Insert IO";
            // 
            // sapsToolStripMenuItem7
            // 
            this.sapsToolStripMenuItem7.ABC_Category = ElteNo.ABCCategory.Disability;
            this.sapsToolStripMenuItem7.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem7.Category = ElteNo.ItemCategory.Injections;
            this.sapsToolStripMenuItem7.CustomActivateString = "";
            this.sapsToolStripMenuItem7.CustomDeactivateString = "";
            this.sapsToolStripMenuItem7.DocComponentName = "Server";
            this.sapsToolStripMenuItem7.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem7.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem7.Name = "sapsToolStripMenuItem7";
            this.sapsToolStripMenuItem7.One23_Category = ElteNo.One23Category.Order;
            this.sapsToolStripMenuItem7.ParameterName = "Flush with Saline";
            resources.ApplyResources(this.sapsToolStripMenuItem7, "sapsToolStripMenuItem7");
            this.sapsToolStripMenuItem7.Tag = "Flush with saline";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // sapsToolStripMenuItem41
            // 
            this.sapsToolStripMenuItem41.ABC_Category = ElteNo.ABCCategory.Breathing;
            this.sapsToolStripMenuItem41.ActionActivationType = ElteNo.ActionType.Repeat;
            this.sapsToolStripMenuItem41.Category = ElteNo.ItemCategory.Equipment;
            this.sapsToolStripMenuItem41.CustomActivateString = "";
            this.sapsToolStripMenuItem41.CustomDeactivateString = "";
            this.sapsToolStripMenuItem41.DocComponentName = "Server";
            this.sapsToolStripMenuItem41.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem41.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem41.Name = "sapsToolStripMenuItem41";
            this.sapsToolStripMenuItem41.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem41.ParameterName = "Elevate legs";
            resources.ApplyResources(this.sapsToolStripMenuItem41, "sapsToolStripMenuItem41");
            this.sapsToolStripMenuItem41.Tag = "Elevate legs";
            // 
            // sapsToolStripMenuItem34
            // 
            this.sapsToolStripMenuItem34.ABC_Category = ElteNo.ABCCategory.Breathing;
            this.sapsToolStripMenuItem34.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem34.Category = ElteNo.ItemCategory.Equipment;
            this.sapsToolStripMenuItem34.CustomActivateString = "";
            this.sapsToolStripMenuItem34.CustomDeactivateString = "";
            this.sapsToolStripMenuItem34.DocComponentName = "Server";
            this.sapsToolStripMenuItem34.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem34.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem34.Name = "sapsToolStripMenuItem34";
            this.sapsToolStripMenuItem34.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem34.ParameterName = "";
            resources.ApplyResources(this.sapsToolStripMenuItem34, "sapsToolStripMenuItem34");
            this.sapsToolStripMenuItem34.Tag = "StopLowerBleeding";
            // 
            // toolStripSeparator34
            // 
            this.toolStripSeparator34.Name = "toolStripSeparator34";
            resources.ApplyResources(this.toolStripSeparator34, "toolStripSeparator34");
            // 
            // sapsToolStripMenuItem10
            // 
            this.sapsToolStripMenuItem10.ABC_Category = ElteNo.ABCCategory.Disability;
            this.sapsToolStripMenuItem10.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem10.Category = ElteNo.ItemCategory.PunctureActions;
            this.sapsToolStripMenuItem10.CustomActivateString = "";
            this.sapsToolStripMenuItem10.CustomDeactivateString = "";
            this.sapsToolStripMenuItem10.DocComponentName = "Server";
            this.sapsToolStripMenuItem10.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem10.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem10.Name = "sapsToolStripMenuItem10";
            this.sapsToolStripMenuItem10.One23_Category = ElteNo.One23Category.Order;
            this.sapsToolStripMenuItem10.ParameterName = "artificialArterialBloodSample";
            resources.ApplyResources(this.sapsToolStripMenuItem10, "sapsToolStripMenuItem10");
            this.sapsToolStripMenuItem10.Tag = "Arterial blood sample";
            // 
            // sapsToolStripMenuItem11
            // 
            this.sapsToolStripMenuItem11.ABC_Category = ElteNo.ABCCategory.Disability;
            this.sapsToolStripMenuItem11.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem11.Category = ElteNo.ItemCategory.PunctureActions;
            this.sapsToolStripMenuItem11.CustomActivateString = "";
            this.sapsToolStripMenuItem11.CustomDeactivateString = "";
            this.sapsToolStripMenuItem11.DocComponentName = "Server";
            this.sapsToolStripMenuItem11.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem11.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem11.Name = "sapsToolStripMenuItem11";
            this.sapsToolStripMenuItem11.One23_Category = ElteNo.One23Category.Order;
            this.sapsToolStripMenuItem11.ParameterName = "artificialVenousBloodSample";
            resources.ApplyResources(this.sapsToolStripMenuItem11, "sapsToolStripMenuItem11");
            this.sapsToolStripMenuItem11.Tag = "Venous blood sample";
            // 
            // sapsToolStripMenuItem12
            // 
            this.sapsToolStripMenuItem12.ABC_Category = ElteNo.ABCCategory.Disability;
            this.sapsToolStripMenuItem12.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem12.Category = ElteNo.ItemCategory.PunctureActions;
            this.sapsToolStripMenuItem12.CustomActivateString = "";
            this.sapsToolStripMenuItem12.CustomDeactivateString = "";
            this.sapsToolStripMenuItem12.DocComponentName = "Server";
            this.sapsToolStripMenuItem12.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem12.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem12.Name = "sapsToolStripMenuItem12";
            this.sapsToolStripMenuItem12.One23_Category = ElteNo.One23Category.Order;
            this.sapsToolStripMenuItem12.ParameterName = "Measure glucose/main";
            resources.ApplyResources(this.sapsToolStripMenuItem12, "sapsToolStripMenuItem12");
            this.sapsToolStripMenuItem12.Tag = "Measure glucose";
            // 
            // toolStripSeparator39
            // 
            this.toolStripSeparator39.Name = "toolStripSeparator39";
            resources.ApplyResources(this.toolStripSeparator39, "toolStripSeparator39");
            // 
            // sapsToolStripMenuItem4
            // 
            this.sapsToolStripMenuItem4.ABC_Category = ElteNo.ABCCategory.None;
            this.sapsToolStripMenuItem4.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem4.Category = ElteNo.ItemCategory.AutoButtons;
            this.sapsToolStripMenuItem4.CustomActivateString = "";
            this.sapsToolStripMenuItem4.CustomDeactivateString = "";
            this.sapsToolStripMenuItem4.DocComponentName = "Server";
            this.sapsToolStripMenuItem4.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem4.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem4.DropDown = this.ThighAutoMenu;
            this.sapsToolStripMenuItem4.Name = "sapsToolStripMenuItem4";
            this.sapsToolStripMenuItem4.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem4.ParameterName = "";
            resources.ApplyResources(this.sapsToolStripMenuItem4, "sapsToolStripMenuItem4");
            // 
            // ThighAutoMenu
            // 
            resources.ApplyResources(this.ThighAutoMenu, "ThighAutoMenu");
            this.ThighAutoMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sapsToolStripMenuItem5,
            this.sapsToolStripMenuItem6,
            this.sapsToolStripMenuItem25,
            this.sapsToolStripMenuItem26,
            this.sapsToolStripMenuItem52,
            this.sapsToolStripMenuItem51});
            this.ThighAutoMenu.Name = "ThighAutoMenu";
            this.ThighAutoMenu.OwnerItem = this.sapsToolStripMenuItem4;
            // 
            // sapsToolStripMenuItem5
            // 
            this.sapsToolStripMenuItem5.ABC_Category = ElteNo.ABCCategory.Breathing;
            this.sapsToolStripMenuItem5.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem5.Category = ElteNo.ItemCategory.Assessment;
            this.sapsToolStripMenuItem5.CustomActivateString = "";
            this.sapsToolStripMenuItem5.CustomDeactivateString = "";
            this.sapsToolStripMenuItem5.DocComponentName = "Server";
            this.sapsToolStripMenuItem5.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem5.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem5.Name = "sapsToolStripMenuItem5";
            this.sapsToolStripMenuItem5.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem5.ParameterName = "Check pulse/main";
            resources.ApplyResources(this.sapsToolStripMenuItem5, "sapsToolStripMenuItem5");
            this.sapsToolStripMenuItem5.Tag = "Check pulse";
            // 
            // sapsToolStripMenuItem6
            // 
            this.sapsToolStripMenuItem6.ABC_Category = ElteNo.ABCCategory.Oxygenation;
            this.sapsToolStripMenuItem6.ActionActivationType = ElteNo.ActionType.Toggle;
            this.sapsToolStripMenuItem6.Category = ElteNo.ItemCategory.Assessment;
            this.sapsToolStripMenuItem6.CustomActivateString = "";
            this.sapsToolStripMenuItem6.CustomDeactivateString = "";
            this.sapsToolStripMenuItem6.DocComponentName = "Server";
            this.sapsToolStripMenuItem6.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem6.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem6.Name = "sapsToolStripMenuItem6";
            this.sapsToolStripMenuItem6.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem6.ParameterName = "spo2SensorAttachGui";
            resources.ApplyResources(this.sapsToolStripMenuItem6, "sapsToolStripMenuItem6");
            this.sapsToolStripMenuItem6.Tag = "Attach pulse oximeter";
            // 
            // sapsToolStripMenuItem25
            // 
            this.sapsToolStripMenuItem25.ABC_Category = ElteNo.ABCCategory.Breathing;
            this.sapsToolStripMenuItem25.ActionActivationType = ElteNo.ActionType.Toggle;
            this.sapsToolStripMenuItem25.Category = ElteNo.ItemCategory.Assessment;
            this.sapsToolStripMenuItem25.CustomActivateString = "";
            this.sapsToolStripMenuItem25.CustomDeactivateString = "";
            this.sapsToolStripMenuItem25.DocComponentName = "Server";
            this.sapsToolStripMenuItem25.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem25.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem25.Name = "sapsToolStripMenuItem25";
            this.sapsToolStripMenuItem25.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem25.ParameterName = "papSensor";
            resources.ApplyResources(this.sapsToolStripMenuItem25, "sapsToolStripMenuItem25");
            this.sapsToolStripMenuItem25.Tag = "Attach PAP sensor";
            // 
            // sapsToolStripMenuItem26
            // 
            this.sapsToolStripMenuItem26.ABC_Category = ElteNo.ABCCategory.Breathing;
            this.sapsToolStripMenuItem26.ActionActivationType = ElteNo.ActionType.Toggle;
            this.sapsToolStripMenuItem26.Category = ElteNo.ItemCategory.Assessment;
            this.sapsToolStripMenuItem26.CustomActivateString = "";
            this.sapsToolStripMenuItem26.CustomDeactivateString = "";
            this.sapsToolStripMenuItem26.DocComponentName = "Server";
            this.sapsToolStripMenuItem26.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem26.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem26.Name = "sapsToolStripMenuItem26";
            this.sapsToolStripMenuItem26.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem26.ParameterName = "cvpSensor";
            resources.ApplyResources(this.sapsToolStripMenuItem26, "sapsToolStripMenuItem26");
            this.sapsToolStripMenuItem26.Tag = "Attach CVP sensor";
            // 
            // sapsToolStripMenuItem52
            // 
            this.sapsToolStripMenuItem52.ABC_Category = ElteNo.ABCCategory.Breathing;
            this.sapsToolStripMenuItem52.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem52.Category = ElteNo.ItemCategory.Assessment;
            this.sapsToolStripMenuItem52.CustomActivateString = "";
            this.sapsToolStripMenuItem52.CustomDeactivateString = "";
            this.sapsToolStripMenuItem52.DocComponentName = "Server";
            this.sapsToolStripMenuItem52.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem52.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem52.Name = "sapsToolStripMenuItem52";
            this.sapsToolStripMenuItem52.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem52.ParameterName = "nbpMeasuring";
            resources.ApplyResources(this.sapsToolStripMenuItem52, "sapsToolStripMenuItem52");
            this.sapsToolStripMenuItem52.Tag = "Measure NIBP";
            // 
            // sapsToolStripMenuItem51
            // 
            this.sapsToolStripMenuItem51.ABC_Category = ElteNo.ABCCategory.Breathing;
            this.sapsToolStripMenuItem51.ActionActivationType = ElteNo.ActionType.Once;
            this.sapsToolStripMenuItem51.Category = ElteNo.ItemCategory.Assessment;
            this.sapsToolStripMenuItem51.CustomActivateString = "";
            this.sapsToolStripMenuItem51.CustomDeactivateString = "";
            this.sapsToolStripMenuItem51.DocComponentName = "Server";
            this.sapsToolStripMenuItem51.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem51.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem51.Name = "sapsToolStripMenuItem51";
            this.sapsToolStripMenuItem51.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem51.ParameterName = "nbpAutoModus";
            resources.ApplyResources(this.sapsToolStripMenuItem51, "sapsToolStripMenuItem51");
            this.sapsToolStripMenuItem51.Tag = "Set up automatic NIBP";
            // 
            // ManikinImageMap
            // 
            resources.ApplyResources(this.ManikinImageMap, "ManikinImageMap");
            this.ManikinImageMap.Image = Resources.ManikinImage;
            this.ManikinImageMap.Name = "ManikinImageMap";
            this.ManikinImageMap.RegionClick += new ImageMap.RegionClickDelegate(this.ManikinImageMap_RegionClick);
            this.ManikinImageMap.Load += new System.EventHandler(this.ManikinImageMap_Load);
            // 
            // EyesMenu
            // 
            resources.ApplyResources(this.EyesMenu, "EyesMenu");
            this.EyesMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.examineEyesToolStripMenuItemEyes});
            this.EyesMenu.MinimumSize = new System.Drawing.Size(260, 0);
            this.EyesMenu.Name = "PelvisMenu";
            this.EyesMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuItemClicked);
            // 
            // examineEyesToolStripMenuItemEyes
            // 
            this.examineEyesToolStripMenuItemEyes.ABC_Category = ElteNo.ABCCategory.None;
            this.examineEyesToolStripMenuItemEyes.ActionActivationType = ElteNo.ActionType.Click;
            this.examineEyesToolStripMenuItemEyes.Category = ElteNo.ItemCategory.DiagnosticProcedures;
            this.examineEyesToolStripMenuItemEyes.CustomActivateString = "";
            this.examineEyesToolStripMenuItemEyes.CustomDeactivateString = "";
            this.examineEyesToolStripMenuItemEyes.DocComponentName = "Server";
            this.examineEyesToolStripMenuItemEyes.DocComponentType = ElteNo.ComponentType.Main;
            this.examineEyesToolStripMenuItemEyes.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.examineEyesToolStripMenuItemEyes.Name = "examineEyesToolStripMenuItemEyes";
            this.examineEyesToolStripMenuItemEyes.One23_Category = ElteNo.One23Category.None;
            this.examineEyesToolStripMenuItemEyes.ParameterName = "checkPupilsManualEvent";
            resources.ApplyResources(this.examineEyesToolStripMenuItemEyes, "examineEyesToolStripMenuItemEyes");
            this.examineEyesToolStripMenuItemEyes.Tag = "Examine eyes";
            // 
            // NeckMenu
            // 
            resources.ApplyResources(this.NeckMenu, "NeckMenu");
            this.NeckMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sapsHeadingMenuItem3,
            this.checkSkinToolStripMenuItemNeck,
            this.sapsToolStripMenuItem32,
            this.toolStripSeparator2,
            this.sapsToolStripMenuItem48,
            this.sapsToolStripMenuItem49,
            this.sapsToolStripMenuItem50,
            this.toolStripSeparator15,
            this.inLineStabilizationToolStripMenuItemNeck,
            this.cervicalCollarToolStripMenuItemNeck,
            this.trachealSuctioningToolStripMenuItemNeck,
            this.surgicalChricothyrotomySapsToolStripMenuItem,
            this.toolStripMenuItem30,
            this.CarotidMassageToolStripMenuItemNeck,
            this.cricoidPressureToolStripMenuItemNeck,
            this.toolStripSeparator1,
            this.sapsToolStripMenuItem15});
            this.NeckMenu.MinimumSize = new System.Drawing.Size(260, 0);
            this.NeckMenu.Name = "NeckMenu";
            this.NeckMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuItemClicked);
            // 
            // sapsHeadingMenuItem3
            // 
            this.sapsHeadingMenuItem3.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.sapsHeadingMenuItem3, "sapsHeadingMenuItem3");
            this.sapsHeadingMenuItem3.Name = "sapsHeadingMenuItem3";
            // 
            // checkSkinToolStripMenuItemNeck
            // 
            this.checkSkinToolStripMenuItemNeck.ABC_Category = ElteNo.ABCCategory.Circulation;
            this.checkSkinToolStripMenuItemNeck.ActionActivationType = ElteNo.ActionType.Click;
            this.checkSkinToolStripMenuItemNeck.Category = ElteNo.ItemCategory.Assessment;
            this.checkSkinToolStripMenuItemNeck.CustomActivateString = "";
            this.checkSkinToolStripMenuItemNeck.CustomDeactivateString = "";
            this.checkSkinToolStripMenuItemNeck.DocComponentName = "Server";
            this.checkSkinToolStripMenuItemNeck.DocComponentType = ElteNo.ComponentType.Main;
            this.checkSkinToolStripMenuItemNeck.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.checkSkinToolStripMenuItemNeck.Name = "checkSkinToolStripMenuItemNeck";
            this.checkSkinToolStripMenuItemNeck.One23_Category = ElteNo.One23Category.None;
            this.checkSkinToolStripMenuItemNeck.ParameterName = "Check skin/main";
            resources.ApplyResources(this.checkSkinToolStripMenuItemNeck, "checkSkinToolStripMenuItemNeck");
            this.checkSkinToolStripMenuItemNeck.Tag = "Check the skin";
            // 
            // sapsToolStripMenuItem32
            // 
            this.sapsToolStripMenuItem32.ABC_Category = ElteNo.ABCCategory.Breathing;
            this.sapsToolStripMenuItem32.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem32.Category = ElteNo.ItemCategory.Assessment;
            this.sapsToolStripMenuItem32.CustomActivateString = "";
            this.sapsToolStripMenuItem32.CustomDeactivateString = "";
            this.sapsToolStripMenuItem32.DocComponentName = "Server";
            this.sapsToolStripMenuItem32.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem32.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem32.Name = "sapsToolStripMenuItem32";
            this.sapsToolStripMenuItem32.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem32.ParameterName = "Auscultate carotids/main";
            resources.ApplyResources(this.sapsToolStripMenuItem32, "sapsToolStripMenuItem32");
            this.sapsToolStripMenuItem32.Tag = "Auscultate carotids";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // sapsToolStripMenuItem48
            // 
            this.sapsToolStripMenuItem48.ABC_Category = ElteNo.ABCCategory.Disability;
            this.sapsToolStripMenuItem48.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem48.Category = ElteNo.ItemCategory.Injections;
            this.sapsToolStripMenuItem48.CustomActivateString = "";
            this.sapsToolStripMenuItem48.CustomDeactivateString = "";
            this.sapsToolStripMenuItem48.DocComponentName = "Server";
            this.sapsToolStripMenuItem48.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem48.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem48.Name = "sapsToolStripMenuItem48";
            this.sapsToolStripMenuItem48.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem48.ParameterName = "Flush with Saline";
            resources.ApplyResources(this.sapsToolStripMenuItem48, "sapsToolStripMenuItem48");
            this.sapsToolStripMenuItem48.Tag = "Flush with saline";
            // 
            // sapsToolStripMenuItem49
            // 
            this.sapsToolStripMenuItem49.ABC_Category = ElteNo.ABCCategory.Disability;
            this.sapsToolStripMenuItem49.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem49.Category = ElteNo.ItemCategory.Injections;
            this.sapsToolStripMenuItem49.CustomActivateString = "";
            this.sapsToolStripMenuItem49.CustomDeactivateString = "";
            this.sapsToolStripMenuItem49.DocComponentName = "Server";
            this.sapsToolStripMenuItem49.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem49.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem49.Name = "sapsToolStripMenuItem49";
            this.sapsToolStripMenuItem49.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem49.ParameterName = "";
            resources.ApplyResources(this.sapsToolStripMenuItem49, "sapsToolStripMenuItem49");
            this.sapsToolStripMenuItem49.Tag = "OpenDrugsDialog";
            // 
            // sapsToolStripMenuItem50
            // 
            this.sapsToolStripMenuItem50.ABC_Category = ElteNo.ABCCategory.Disability;
            this.sapsToolStripMenuItem50.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem50.Category = ElteNo.ItemCategory.Injections;
            this.sapsToolStripMenuItem50.CustomActivateString = "";
            this.sapsToolStripMenuItem50.CustomDeactivateString = "";
            this.sapsToolStripMenuItem50.DocComponentName = "Server";
            this.sapsToolStripMenuItem50.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem50.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem50.Name = "sapsToolStripMenuItem50";
            this.sapsToolStripMenuItem50.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem50.ParameterName = "Insert IV global";
            resources.ApplyResources(this.sapsToolStripMenuItem50, "sapsToolStripMenuItem50");
            this.sapsToolStripMenuItem50.Tag = "Insert IV";
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // inLineStabilizationToolStripMenuItemNeck
            // 
            this.inLineStabilizationToolStripMenuItemNeck.ABC_Category = ElteNo.ABCCategory.Airway;
            this.inLineStabilizationToolStripMenuItemNeck.ActionActivationType = ElteNo.ActionType.Repeat;
            this.inLineStabilizationToolStripMenuItemNeck.Category = ElteNo.ItemCategory.Equipment;
            this.inLineStabilizationToolStripMenuItemNeck.CustomActivateString = "";
            this.inLineStabilizationToolStripMenuItemNeck.CustomDeactivateString = "";
            this.inLineStabilizationToolStripMenuItemNeck.DocComponentName = "Server";
            this.inLineStabilizationToolStripMenuItemNeck.DocComponentType = ElteNo.ComponentType.Main;
            this.inLineStabilizationToolStripMenuItemNeck.DocConnectionType = ElteNo.ConnectionType.HTTP;
            resources.ApplyResources(this.inLineStabilizationToolStripMenuItemNeck, "inLineStabilizationToolStripMenuItemNeck");
            this.inLineStabilizationToolStripMenuItemNeck.Name = "inLineStabilizationToolStripMenuItemNeck";
            this.inLineStabilizationToolStripMenuItemNeck.One23_Category = ElteNo.One23Category.None;
            this.inLineStabilizationToolStripMenuItemNeck.ParameterName = "In-line stabilisation/main";
            this.inLineStabilizationToolStripMenuItemNeck.Tag = "In-line stabilization";
            // 
            // cervicalCollarToolStripMenuItemNeck
            // 
            this.cervicalCollarToolStripMenuItemNeck.ABC_Category = ElteNo.ABCCategory.Airway;
            this.cervicalCollarToolStripMenuItemNeck.ActionActivationType = ElteNo.ActionType.Toggle;
            this.cervicalCollarToolStripMenuItemNeck.Category = ElteNo.ItemCategory.Equipment;
            this.cervicalCollarToolStripMenuItemNeck.CustomActivateString = "";
            this.cervicalCollarToolStripMenuItemNeck.CustomDeactivateString = "";
            this.cervicalCollarToolStripMenuItemNeck.DocComponentName = "Server";
            this.cervicalCollarToolStripMenuItemNeck.DocComponentType = ElteNo.ComponentType.Main;
            this.cervicalCollarToolStripMenuItemNeck.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.cervicalCollarToolStripMenuItemNeck.Name = "cervicalCollarToolStripMenuItemNeck";
            this.cervicalCollarToolStripMenuItemNeck.One23_Category = ElteNo.One23Category.None;
            this.cervicalCollarToolStripMenuItemNeck.ParameterName = "Place cervical collar";
            resources.ApplyResources(this.cervicalCollarToolStripMenuItemNeck, "cervicalCollarToolStripMenuItemNeck");
            this.cervicalCollarToolStripMenuItemNeck.Tag = "Cervical collar";
            // 
            // trachealSuctioningToolStripMenuItemNeck
            // 
            this.trachealSuctioningToolStripMenuItemNeck.ABC_Category = ElteNo.ABCCategory.Disability;
            this.trachealSuctioningToolStripMenuItemNeck.ActionActivationType = ElteNo.ActionType.Click;
            this.trachealSuctioningToolStripMenuItemNeck.Category = ElteNo.ItemCategory.Equipment;
            this.trachealSuctioningToolStripMenuItemNeck.CustomActivateString = "";
            this.trachealSuctioningToolStripMenuItemNeck.CustomDeactivateString = "";
            this.trachealSuctioningToolStripMenuItemNeck.DocComponentName = "Server";
            this.trachealSuctioningToolStripMenuItemNeck.DocComponentType = ElteNo.ComponentType.Main;
            this.trachealSuctioningToolStripMenuItemNeck.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.trachealSuctioningToolStripMenuItemNeck.Name = "trachealSuctioningToolStripMenuItemNeck";
            this.trachealSuctioningToolStripMenuItemNeck.One23_Category = ElteNo.One23Category.Order;
            this.trachealSuctioningToolStripMenuItemNeck.ParameterName = "Tracheal suctioning for culture/main";
            resources.ApplyResources(this.trachealSuctioningToolStripMenuItemNeck, "trachealSuctioningToolStripMenuItemNeck");
            this.trachealSuctioningToolStripMenuItemNeck.Tag = "Tracheal suctioning";
            // 
            // surgicalChricothyrotomySapsToolStripMenuItem
            // 
            this.surgicalChricothyrotomySapsToolStripMenuItem.ABC_Category = ElteNo.ABCCategory.Airway;
            this.surgicalChricothyrotomySapsToolStripMenuItem.ActionActivationType = ElteNo.ActionType.Once;
            this.surgicalChricothyrotomySapsToolStripMenuItem.Category = ElteNo.ItemCategory.Equipment;
            this.surgicalChricothyrotomySapsToolStripMenuItem.CustomActivateString = "";
            this.surgicalChricothyrotomySapsToolStripMenuItem.CustomDeactivateString = "";
            this.surgicalChricothyrotomySapsToolStripMenuItem.DocComponentName = "Server";
            this.surgicalChricothyrotomySapsToolStripMenuItem.DocComponentType = ElteNo.ComponentType.Main;
            this.surgicalChricothyrotomySapsToolStripMenuItem.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.surgicalChricothyrotomySapsToolStripMenuItem.Name = "surgicalChricothyrotomySapsToolStripMenuItem";
            this.surgicalChricothyrotomySapsToolStripMenuItem.One23_Category = ElteNo.One23Category.None;
            this.surgicalChricothyrotomySapsToolStripMenuItem.ParameterName = "Surgical cricothyroidotomy/main";
            resources.ApplyResources(this.surgicalChricothyrotomySapsToolStripMenuItem, "surgicalChricothyrotomySapsToolStripMenuItem");
            this.surgicalChricothyrotomySapsToolStripMenuItem.Tag = "Surgical cricothyrotomy";
            // 
            // toolStripMenuItem30
            // 
            this.toolStripMenuItem30.ABC_Category = ElteNo.ABCCategory.Airway;
            this.toolStripMenuItem30.ActionActivationType = ElteNo.ActionType.Once;
            this.toolStripMenuItem30.Category = ElteNo.ItemCategory.Equipment;
            this.toolStripMenuItem30.CustomActivateString = "";
            this.toolStripMenuItem30.CustomDeactivateString = "";
            this.toolStripMenuItem30.DocComponentName = "Server";
            this.toolStripMenuItem30.DocComponentType = ElteNo.ComponentType.Main;
            this.toolStripMenuItem30.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.toolStripMenuItem30.Name = "toolStripMenuItem30";
            this.toolStripMenuItem30.One23_Category = ElteNo.One23Category.None;
            this.toolStripMenuItem30.ParameterName = "Needle cricothyroidotomy/main";
            resources.ApplyResources(this.toolStripMenuItem30, "toolStripMenuItem30");
            this.toolStripMenuItem30.Tag = "Needle cricothyrotomy";
            // 
            // CarotidMassageToolStripMenuItemNeck
            // 
            this.CarotidMassageToolStripMenuItemNeck.ABC_Category = ElteNo.ABCCategory.Breathing;
            this.CarotidMassageToolStripMenuItemNeck.ActionActivationType = ElteNo.ActionType.Click;
            this.CarotidMassageToolStripMenuItemNeck.Category = ElteNo.ItemCategory.Equipment;
            this.CarotidMassageToolStripMenuItemNeck.CustomActivateString = "";
            this.CarotidMassageToolStripMenuItemNeck.CustomDeactivateString = "";
            this.CarotidMassageToolStripMenuItemNeck.DocComponentName = "Server";
            this.CarotidMassageToolStripMenuItemNeck.DocComponentType = ElteNo.ComponentType.Main;
            this.CarotidMassageToolStripMenuItemNeck.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.CarotidMassageToolStripMenuItemNeck.Name = "CarotidMassageToolStripMenuItemNeck";
            this.CarotidMassageToolStripMenuItemNeck.One23_Category = ElteNo.One23Category.None;
            this.CarotidMassageToolStripMenuItemNeck.ParameterName = "Carotid massage/main";
            resources.ApplyResources(this.CarotidMassageToolStripMenuItemNeck, "CarotidMassageToolStripMenuItemNeck");
            this.CarotidMassageToolStripMenuItemNeck.Tag = "Carotic sinus massage";
            // 
            // cricoidPressureToolStripMenuItemNeck
            // 
            this.cricoidPressureToolStripMenuItemNeck.ABC_Category = ElteNo.ABCCategory.Airway;
            this.cricoidPressureToolStripMenuItemNeck.ActionActivationType = ElteNo.ActionType.Repeat;
            this.cricoidPressureToolStripMenuItemNeck.Category = ElteNo.ItemCategory.Equipment;
            this.cricoidPressureToolStripMenuItemNeck.CustomActivateString = "";
            this.cricoidPressureToolStripMenuItemNeck.CustomDeactivateString = "";
            this.cricoidPressureToolStripMenuItemNeck.DocComponentName = "Server";
            this.cricoidPressureToolStripMenuItemNeck.DocComponentType = ElteNo.ComponentType.Main;
            this.cricoidPressureToolStripMenuItemNeck.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.cricoidPressureToolStripMenuItemNeck.Name = "cricoidPressureToolStripMenuItemNeck";
            this.cricoidPressureToolStripMenuItemNeck.One23_Category = ElteNo.One23Category.None;
            this.cricoidPressureToolStripMenuItemNeck.ParameterName = "Cricoid pressure/main";
            resources.ApplyResources(this.cricoidPressureToolStripMenuItemNeck, "cricoidPressureToolStripMenuItemNeck");
            this.cricoidPressureToolStripMenuItemNeck.Tag = "Cricoid pressure";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // sapsToolStripMenuItem15
            // 
            this.sapsToolStripMenuItem15.ABC_Category = ElteNo.ABCCategory.None;
            this.sapsToolStripMenuItem15.ActionActivationType = ElteNo.ActionType.Click;
            this.sapsToolStripMenuItem15.Category = ElteNo.ItemCategory.AutoButtons;
            this.sapsToolStripMenuItem15.CustomActivateString = "";
            this.sapsToolStripMenuItem15.CustomDeactivateString = "";
            this.sapsToolStripMenuItem15.DocComponentName = "Server";
            this.sapsToolStripMenuItem15.DocComponentType = ElteNo.ComponentType.Main;
            this.sapsToolStripMenuItem15.DocConnectionType = ElteNo.ConnectionType.HTTP;
            this.sapsToolStripMenuItem15.DropDown = this.NeckAutoMenu;
            this.sapsToolStripMenuItem15.Name = "sapsToolStripMenuItem15";
            this.sapsToolStripMenuItem15.One23_Category = ElteNo.One23Category.None;
            this.sapsToolStripMenuItem15.ParameterName = "";
            resources.ApplyResources(this.sapsToolStripMenuItem15, "sapsToolStripMenuItem15");
            // 
            // NeckAutoMenu
            // 
            resources.ApplyResources(this.NeckAutoMenu, "NeckAutoMenu");
            this.NeckAutoMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sapsToolStripMenuItem17,
            this.sapsToolStripMenuItem45,
            this.toolStripSeparator5,
            this.sapsToolStripMenuItem16});
            this.NeckAutoMenu.Name = "NeckAutoMenu";
        }
    }
}
