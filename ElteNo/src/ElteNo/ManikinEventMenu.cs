/*
 * Displays an image map of a manikin split into named polygonal body regions, and holds the many
 * context menus of events for those regions. The constructor first builds the designer controls,
 * then adds one polygon per region from coordinate strings. It renders a greyed "pause" copy of
 * the manikin image once, subscribes a resize handler and hands every context menu to
 * GenericEventRegister. After that, ManikinEventMenu_Resize keeps the image's aspect ratio as the
 * control changes size. OnPausedChanged swaps between the live image and the pre-rendered pause
 * image. The only state shared between these steps is the image map and the cached pause bitmap.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Lleap.Ui.Base.Bases.UserControls;
using System.ComponentModel;
using NetParamLibCS;
using ElteNo.Util;
using SAPSMenuItemsLib;
using SapsCommonResources;
using Translator = SapsCommonResources.Translator;

namespace ElteNo
{
    public partial class ManikinEventMenu : LleapBaseWinFormsUserControl
    {
        /// <summary>
        /// Menu image sizing constants: imageScalingWidth is 39 + 20 = 59 and imageScalingHeight is
        /// 39 - 23 = 16, so every prepared menu scales item images to 59 by 16 pixels.
        /// </summary>
        private const int checkMargin = 20;
        private const int imageMargin = 39;
        private const int imageScalingWidth = imageMargin + 20;
        private const int imageScalingHeight = imageMargin - 23;
        private ParameterDocValue<bool> hasEyes;
        private ParameterDocValue<bool> hasFluids;
        /// <summary>
        /// Private copy of the disabled manikin picture with the pause text already drawn into it.
        /// It is built once in the constructor and shown by OnPausedChanged(true) instead of being
        /// redrawn on each pause.
        /// </summary>
        private Bitmap ManikinImageDisabled;

        private IContainer components;
        protected ImageMap ManikinImageMap;
        private SAPSToolStripMenuItem checkTheSkinToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private SAPSToolStripMenuItem temperaturemeaseurementToolStripMenuItem;
        private SAPSToolStripMenuItem checkAirwayPatencyToolStripMenuItem;
        private SAPSToolStripMenuItem checkBreathingToolStripMenuItem;
        private SAPSToolStripMenuItem simpleOxygenMaskToolStripMenuItem1;
        private SAPSToolStripMenuItem suctionToolStripMenuItem1;
        private SAPSToolStripMenuItem fingerSweepToolStripMenuItem1;
        private SAPSToolStripMenuItem magillForcepsToolStripMenuItem1;
        private SAPSToolStripMenuItem nasopharyngealAirwayToolStripMenuItem1;
        private SAPSToolStripMenuItem intubateToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator12;
        private SAPSToolStripMenuItem trachealSuctioningToolStripMenuItem;
        private SAPSToolStripMenuItem orogastricTubeToolStripMenuItem1;
        private SAPSToolStripMenuItem nasogastricTubeToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator16;
        private SAPSToolStripMenuItem giveWaterToolStripMenuItem;
        private SAPSToolStripMenuItem incentiveSpirometerToolStripMenuItem;
        private SAPSToolStripMenuItem capillaryRefillTimeToolStripMenuItem;
        private SAPSToolStripMenuItem checkTheSkinToolStripMenuItem2;
        private SAPSToolStripMenuItem measureGlucoseToolStripMenuItem;
        private SAPSToolStripMenuItem troponinLevelToolStripMenuItem;
        private SAPSToolStripMenuItem arterialBloodSampleToolStripMenuItem;
        private SAPSToolStripMenuItem bloodCultureToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripSeparator toolStripSeparator21;
        private SAPSToolStripMenuItem sternalRubToolStripMenuItem;
        private SAPSToolStripMenuItem checkBreathingToolStripMenuItemTorso;
        private SAPSToolStripMenuItem chestTubeLeftToolStripMenuItem;
        private SAPSToolStripMenuItem checkElectrodesToolStripMenuItem;
        private SAPSToolStripMenuItem valsalvaManeuverToolStripMenuItem;
        private SAPSToolStripMenuItem pericardicentesisToolStripMenuItem;
        private SAPSToolStripMenuItem checkTheSkinToolStripMenuItem3;
        private SAPSToolStripMenuItem headtotoeExaminationToolStripMenuItemTorso;
        private SAPSToolStripMenuItem auscultateAndPerformPercussionToolStripMenuItem;
        private SAPSToolStripMenuItem automaticEventsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripSeparator toolStripSeparator32;
        private SAPSToolStripMenuItem auscultateAndPerformPercussionToolStripMenuItem1;
        private SAPSToolStripMenuItem checkTheSkinToolStripMenuItem4;
        private SAPSToolStripMenuItem headtotoeExaminationToolStripMenuItemBowel;
        private ToolStripSeparator toolStripSeparator33;
        private SAPSToolStripMenuItem lumbarPunctureToolStripMenuItem;
        private SAPSToolStripMenuItem ultrasoundHandHeldToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator35;
        private SAPSToolStripMenuItem insertIVToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator37;
        private SAPSToolStripMenuItem headtotoeExaminationToolStripMenuItem4;
        private ToolStripSeparator toolStripSeparator41;
        private SAPSToolStripMenuItem checkTheSkinToolStripMenuItemThigh;
        private SAPSToolStripMenuItem headtotoeExaminationToolStripMenuItem5;
        private ToolStripSeparator toolStripSeparator39;
        /// <summary>
        /// These public region menus are passed to GenericEventRegister in the constructor,
        /// together with the matching "Auto" menus, the other-events menus and the transfer
        /// submenu.
        /// </summary>
        public ContextMenuStrip HeadMenu;
        public ContextMenuStrip MouthMenu;
        public ContextMenuStrip ArmMenu;
        public ContextMenuStrip TorsoMenu;
        public ContextMenuStrip BowelMenu;
        public ContextMenuStrip PelvisMenu;
        public ContextMenuStrip ThighMenu;
        private SAPSToolStripMenuItem automaticEventsToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator45;
        private SAPSToolStripMenuItem toolStripMenuItem18;
        public ContextMenuStrip EyesMenu;
        private SAPSToolStripMenuItem examineEyesToolStripMenuItemEyes;
        private SAPSToolStripMenuItem sapsToolStripMenuItem1;
        private SAPSToolStripMenuItem sapsToolStripMenuItemPelvis;
        private ToolStripSeparator toolStripSeparator3;
        private SAPSToolStripMenuItem automaticSapsToolStripMenuItem;
        private ContextMenuStrip ArmAutoMenu;
        private SAPSToolStripMenuItem mesureNIBPSapsToolStripMenuItem;
        private SAPSToolStripMenuItem sapsToolStripMenuItem2;
        private SAPSToolStripMenuItem bloodPressureToolStripMenuItem;
        private SAPSToolStripMenuItem venousBloodSampleSapsToolStripMenuItem;
        private SAPSToolStripMenuItem temperatureSapsToolStripMenuItemArm;
        private ContextMenuStrip TorsoAutoMenu;
        private SAPSToolStripMenuItem chestCompressionsOnlyToolStripMenuItem;
        private SAPSToolStripMenuItem useDefibrillatorToolStripMenuItem1;
        private SAPSToolStripMenuItem usePacerToolStripMenuItem;
        private SAPSToolStripMenuItem precordialThumpToolStripMenuItem;
        private SAPSToolStripMenuItem attach3leadEcgToolStripMenuItem;
        private SAPSToolStripMenuItem attach12leadEcgToolStripMenuItem;
        private SAPSToolStripMenuItem needleDecompressionToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator22;
        private SAPSToolStripMenuItem sapsToolStripMenuItem3;
        private ContextMenuStrip PelvisAutoMenu;
        private SAPSToolStripMenuItem checkPulseToolStripMenuItemPelvis;
        private SAPSToolStripMenuItem sapsToolStripMenuItem4;
        private ContextMenuStrip ThighAutoMenu;
        private SAPSToolStripMenuItem sapsToolStripMenuItem6;
        private SAPSToolStripMenuItem sapsToolStripMenuItem5;
        private SAPSToolStripMenuItem sapsToolStripMenuItem9;
        private SAPSToolStripMenuItem sapsToolStripMenuItem8;
        private SAPSToolStripMenuItem sapsToolStripMenuItem7;
        private ToolStripSeparator toolStripSeparator34;
        private SAPSToolStripMenuItem sapsToolStripMenuItem10;
        private SAPSToolStripMenuItem sapsToolStripMenuItem11;
        private SAPSToolStripMenuItem sapsToolStripMenuItem12;
        private SAPSToolStripMenuItem sapsToolStripMenuItem13;
        private SAPSToolStripMenuItem tapAndTouchSapsToolStripMenuItemHead;
        private SAPSToolStripMenuItem tapAndTouchSapsToolStripMenuItemArm;
        private SAPSToolStripMenuItem tapAndTouchSapsToolStripMenuItemTorso;
        private SAPSToolStripMenuItem tapAndTouchSapsToolStripMenuItemThigh;
        private SAPSToolStripMenuItem drugsToolStripMenuItem14;
        private SAPSToolStripMenuItem flushToolStripMenuItem15;
        private SAPSToolStripMenuItem sapsToolStripMenuItem14;
        public ContextMenuStrip NeckMenu;
        private ToolStripSeparator toolStripSeparator1;
        private SAPSToolStripMenuItem CarotidMassageToolStripMenuItemNeck;
        private SAPSToolStripMenuItem cricoidPressureToolStripMenuItemNeck;
        private SAPSToolStripMenuItem toolStripMenuItem30;
        private SAPSToolStripMenuItem trachealSuctioningToolStripMenuItemNeck;
        private SAPSToolStripMenuItem inLineStabilizationToolStripMenuItemNeck;
        private SAPSToolStripMenuItem cervicalCollarToolStripMenuItemNeck;
        private ToolStripSeparator toolStripSeparator2;
        private SAPSToolStripMenuItem checkSkinToolStripMenuItemNeck;
        private SAPSToolStripMenuItem sapsToolStripMenuItem15;
        private ContextMenuStrip NeckAutoMenu;
        private SAPSToolStripMenuItem sapsToolStripMenuItem17;
        private SAPSToolStripMenuItem sapsToolStripMenuItem16;
        private SAPSToolStripMenuItem sapsToolStripMenuItem20;
        private ContextMenuStrip HeadAutoMenu;
        private SAPSToolStripMenuItem sapsToolStripMenuItem18;
        private ToolStripSeparator toolStripSeparator5;
        private ContextMenuStrip MouthAutoMenu;
        private SAPSToolStripMenuItem sapsToolStripMenuItem23;
        private SAPSToolStripMenuItem sapsToolStripMenuItem21;
        private SAPSMenuItemsLib.SAPSHeadingMenuItem sapsHeadingMenuItem1;
        private SAPSMenuItemsLib.SAPSHeadingMenuItem sapsHeadingMenuItem2;
        private SAPSMenuItemsLib.SAPSHeadingMenuItem sapsHeadingMenuItem4;
        private SAPSMenuItemsLib.SAPSHeadingMenuItem sapsHeadingMenuItem5;
        private SAPSMenuItemsLib.SAPSHeadingMenuItem sapsHeadingMenuItem6;
        private SAPSMenuItemsLib.SAPSHeadingMenuItem sapsHeadingMenuItem3;
        private SAPSMenuItemsLib.SAPSHeadingMenuItem sapsHeadingMenuItem7;
        private SAPSMenuItemsLib.SAPSHeadingMenuItem sapsHeadingMenuItem8;
        private SAPSToolStripMenuItem sapsToolStripMenuItem24;
        private SAPSToolStripMenuItem sapsToolStripMenuItem22;
        private SAPSToolStripMenuItem sapsToolStripMenuItem25;
        private SAPSToolStripMenuItem sapsToolStripMenuItem26;
        private SAPSToolStripMenuItem sapsToolStripMenuItem28;
        private SAPSToolStripMenuItem sapsToolStripMenuItem27;
        private SAPSToolStripMenuItem sapsToolStripMenuItem29;
        private SAPSToolStripMenuItem sapsToolStripMenuItem30;
        private SAPSToolStripMenuItem sapsToolStripMenuItem31;
        private SAPSToolStripMenuItem sapsToolStripMenuItem32;
        private SAPSToolStripMenuItem sapsToolStripMenuItem33;
        private ToolStripSeparator toolStripSeparator7;
        private SAPSToolStripMenuItem sapsToolStripMenuItem34;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator10;
        private ContextMenuStrip OtherEventsAutoMenu;
        private SAPSToolStripMenuItem sapsToolStripMenuItem35;
        private SAPSToolStripMenuItem automatToolStripMenuItem;
        private SAPSToolStripMenuItem sapsToolStripMenuItem36;
        private SAPSToolStripMenuItem sapsToolStripMenuItem37;
        private SAPSToolStripMenuItem headtoToolStripMenuItem;
        private SAPSToolStripMenuItem sapsToolStripMenuItem38;
        private ToolStripSeparator toolStripSeparator11;
        private SAPSToolStripMenuItem sapsToolStripMenuItem39;
        private SAPSToolStripMenuItem sapsToolStripMenuItem40;
        private SAPSToolStripMenuItem placeWarmingBlanketSapsToolStripMenuItem;
        private SAPSToolStripMenuItem rinsePatientToolStripMenuItem;
        private SAPSToolStripMenuItem logRollToolStripMenuItem;
        private SAPSToolStripMenuItem sitPatientUpToolStripMenuItem;
        private SAPSToolStripMenuItem layPatientDownToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripSeparator toolStripSeparator13;
        public ContextMenuStrip OtherEventsMenu;
        private SAPSToolStripMenuItem sapsToolStripMenuItem41;
        private SAPSToolStripMenuItem sapsToolStripMenuItem42;
        private SAPSToolStripMenuItem sapsToolStripMenuItem43;
        private ToolStripSeparator toolStripSeparator14;
        private SAPSToolStripMenuItem sapsToolStripMenuItem44;
        private SAPSToolStripMenuItem sapsToolStripMenuItem45;
        private SAPSToolStripMenuItem sapsToolStripMenuItem46;
        private SAPSToolStripMenuItem sapsToolStripMenuItem47;
        private SAPSToolStripMenuItem flushWithSalineToolStripMenuItem;
        private SAPSToolStripMenuItem drugsToolStripMenuItem;
        private SAPSToolStripMenuItem insertIVToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private SAPSToolStripMenuItem sapsToolStripMenuItem50;
        private SAPSToolStripMenuItem sapsToolStripMenuItem49;
        private ToolStripSeparator toolStripSeparator15;
        private SAPSToolStripMenuItem sapsToolStripMenuItem48;
        private SAPSToolStripMenuItem lumbarPunctureToolStripMenuItem1;
        private SAPSToolStripMenuItem bloodCultureSapsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator17;
        private SAPSToolStripMenuItem checkSceneSafetySapsToolStripMenuItem;
        private SAPSToolStripMenuItem askQuestionsSapsToolStripMenuItem;
        private SAPSToolStripMenuItem surgicalChricothyrotomySapsToolStripMenuItem;
        private SAPSToolStripMenuItem examineEyesSapsToolStripMenuItem;
        private SAPSToolStripMenuItem measurePeakFlowSapsToolStripMenuItem;
        private SAPSToolStripMenuItem pacingCaptureSapsToolStripMenuItem;
        private SAPSToolStripMenuItem checkTubeSapsToolStripMenuItem;
        private SAPSToolStripMenuItem withdrawToolStripMenuItem;
        private SAPSToolStripMenuItem secureTubeSapsToolStripMenuItem;
        private SAPSToolStripMenuItem chestTubeRightSapsToolStripMenuItem;
        private SAPSToolStripMenuItem attachElectrodesSapsToolStripMenuItem;
        private SAPSToolStripMenuItem callForHelpSapsToolStripMenuItem;
        private SAPSToolStripMenuItem sapsToolStripMenuItem19;
        private SAPSToolStripMenuItem setUpAutomaticNIBPToolStripMenuItem;
        private SAPSToolStripMenuItem sapsToolStripMenuItem52;
        private SAPSToolStripMenuItem sapsToolStripMenuItem51;
        private SAPSToolStripMenuItem sapsToolStripMenuItem53;
        private ToolStripSeparator toolStripSeparator20;
        private SAPSToolStripMenuItem sapsToolStripMenuItem56;
        private SAPSToolStripMenuItem sapsToolStripMenuItem57;
        private SAPSToolStripMenuItem sapsToolStripMenuItem54;
        private SAPSToolStripMenuItem sapsToolStripMenuItem58;
        private SAPSToolStripMenuItem sapsToolStripMenuItem55;
        private SAPSToolStripMenuItem sapsToolStripMenuItem59;
        private SAPSToolStripMenuItem sapsToolStripMenuItem60;
        private SAPSToolStripMenuItem sapsToolStripMenuItem61;
        private SAPSToolStripMenuItem sapsToolStripMenuItem62;
        private ContextMenuStrip BowelAutoMenu;
        private SAPSToolStripMenuItem stomachDistentionSapsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator23;
        private SAPSToolStripMenuItem sapsToolStripMenuItem63;
        private SAPSToolStripMenuItem checkUrinaryOutputToolStripMenuItem;
        private SAPSToolStripMenuItem abdominalThrustSapsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator24;
        private SAPSToolStripMenuItem transferPatientToolStripMenuItem;
        private ContextMenuStrip TransferSubMenu;
        private SAPSToolStripMenuItem toMedicalWardToolStripMenuItem;
        private SAPSToolStripMenuItem toICUToolStripMenuItem;
        private SAPSToolStripMenuItem toObservationAtERToolStripMenuItem;
        private SAPSToolStripMenuItem toHyperbaricO2TreatmentToolStripMenuItem;
        private SAPSToolStripMenuItem toOtherHospitalToolStripMenuItem;
        private SAPSToolStripMenuItem toCTScanToolStripMenuItem;
        private SAPSToolStripMenuItem toORToolStripMenuItem;
        private SAPSToolStripMenuItem toTransvenousPacingToolStripMenuItem;
        private SAPSToolStripMenuItem toPCIToolStripMenuItem;
        private SAPSToolStripMenuItem toSurgeryToolStripMenuItem;
        private SAPSToolStripMenuItem dischargeToolStripMenuItem;

        public ManikinEventMenu()
        {
            // Must run first, because every statement below uses ManikinImageMap, the menu fields
            // or the control's size, all of which exist only after the designer setup.
            this.InitializeComponent();

            // Each region is a polygon parsed from a flat "x,y,x,y,..." list by pointsFromString,
            // so "109,99,95,104" gives the points (109,99) and (95,104). The region name passed
            // with it is the translated label, so it follows the current culture.
            this.ManikinImageMap.AddPolygon(CultureConverter.translate("Torso"), pointsFromString("109,99,95,104,88,106,91,115,95,132,95,145,93,157,90,163,89,166,91,177,94,191,97,200,99,212,99,215,101,217,106,213,108,213,118,207,125,201,131,199,134,199,143,199,150,199,155,202,163,207,170,213,176,216,178,216,181,208,184,198,186,187,188,177,190,166,186,160,184,150,183,135,185,125,187,113,189,108,189,106,179,103,171,99,166,106,157,112,146,116,135,116,124,113,116,107,109,103,107,101"));
            this.ManikinImageMap.AddPolygon(CultureConverter.translate("Right arm"), pointsFromString("79,112,72,118,67,130,65,141,62,150,58,159,56,177,52,184,42,201,35,241,32,262,27,268,16,279,12,289,10,296,12,296,16,289,18,286,19,288,20,296,18,306,19,319,22,321,24,326,26,324,30,323,33,322,35,304,36,302,38,302,38,316,40,318,43,317,43,298,45,280,44,272,48,257,63,221,66,208,67,196,73,181,79,169,85,158,87,154,89,142,86,120,81,112,80,112"));
            this.ManikinImageMap.AddPolygon(CultureConverter.translate("Left arm"), pointsFromString("199,110,191,126,190,141,190,151,194,160,206,180,210,194,212,203,213,214,226,247,233,265,236,270,234,279,234,289,236,301,237,315,239,316,239,304,241,300,244,304,245,319,247,323,250,323,253,326,255,323,255,320,258,319,260,319,261,297,259,292,257,286,261,286,263,289,265,294,267,297,268,296,267,289,263,281,253,270,247,260,238,209,233,192,227,183,225,180,221,159,218,148,215,144,213,130,209,120,202,113,201,111,199,110"));
            this.ManikinImageMap.AddPolygon(CultureConverter.translate("Neck"), pointsFromString("121,78,121,83,119,88,115,94,114,97,118,102,124,107,131,110,137,111,144,111,150,110,157,108,161,104,165,100,167,97,163,92,159,86,156,80,152,76,149,72,143,71,138,70,133,70,121,70"));
            this.ManikinImageMap.AddPolygon(CultureConverter.translate("Mouth and nose"), pointsFromString("173,46,167,49,161,53,158,56,155,61,152,66,152,68,156,74,159,77,162,80,165,80,168,80,172,77,171,71,171,68,172,65,169,63,169,61,173,61,173,55,176,53,178,52,178,49,175,47,174,46"));
            // Head and "Mouth and nose" are separate polygons that share an edge around x 150 to
            // 173. Editing one outline usually means checking the other so the two neither overlap
            // nor leave a gap.
            this.ManikinImageMap.AddPolygon(CultureConverter.translate("Head"), pointsFromString("129,6,117,9,109,15,105,22,101,29,100,40,101,48,103,54,107,59,112,62,118,64,128,64,139,65,146,66,149,66,150,60,155,54,160,50,167,45,172,43,172,35,172,29,167,23,161,16,151,10,146,7,139,7,131,6"));
            this.ManikinImageMap.AddPolygon(CultureConverter.translate("Bowel"), pointsFromString("98,223,99,233,99,239,94,254,96,256,116,263,127,262,136,262,145,262,161,263,175,259,186,256,181,241,180,223,171,221,154,209,146,207,130,206,118,212,108,221,100,222"));
            this.ManikinImageMap.AddPolygon(CultureConverter.translate("Pelvis"), pointsFromString("94,260,91,265,87,314,89,317,106,315,134,318,135,312,135,302,139,302,142,301,143,302,144,317,148,318,160,316,169,316,188,317,190,316,191,289,187,260,175,263,165,268,139,267,119,268,118,268,100,262,95,261"));
            this.ManikinImageMap.AddPolygon(CultureConverter.translate("Right leg"), pointsFromString("89,321,97,366,99,377,96,402,97,418,106,467,106,475,101,504,95,525,97,538,102,545,104,543,107,539,110,542,109,548,112,548,118,544,125,527,124,504,124,498,130,486,131,482,128,471,126,464,125,456,128,431,130,416,130,405,128,392,128,384,130,378,133,339,135,322,111,320,99,320,92,320,91,321"));
            this.ManikinImageMap.AddPolygon(CultureConverter.translate("Left leg"), pointsFromString("145,323,148,362,150,382,151,388,150,403,148,415,152,440,152,456,153,465,149,478,148,485,152,496,155,502,154,523,156,530,162,546,167,549,170,546,169,539,170,538,174,543,176,543,182,536,185,526,181,514,176,491,172,477,172,469,176,447,183,410,182,390,181,377,184,355,188,331,189,321,176,320,163,320,152,321,147,322"));
            // new Bitmap(Image) makes an independent copy, so drawing the pause text below changes
            // only this copy and not the shared resource image.
            this.ManikinImageDisabled = new Bitmap(Properties.Resources.ManikinImageDisabled);
            // The text is laid out using the control's Width and Height at the moment of
            // construction, with no vertical offset, a large-font size of 125, no extra spacing
            // and a 30-pixel side margin for the small text. The result is baked into the bitmap
            // and is not redrawn when the control is resized later.
            DrawPauseText(Graphics.FromImage(this.ManikinImageDisabled), 0, this.Width, this.Height, 125, 0, 30);

            // Attached here rather than in the designer so that the polygons and the image already
            // exist when the first resize arrives.
            this.Resize += new EventHandler(this.ManikinEventMenu_Resize);

            // Every context menu of the control is handed over in one call, both the per-region
            // menus and their "Auto" counterparts, plus the other-events menus and the transfer
            // submenu.
            this.GenericEventRegister(this.HeadMenu,
                                      this.MouthMenu,
                                      this.ArmMenu,
                                      this.TorsoMenu,
                                      this.BowelMenu,
                                      this.PelvisMenu,
                                      this.ThighMenu,
                                      this.EyesMenu,
                                      this.ArmAutoMenu,
                                      this.TorsoAutoMenu,
                                      this.PelvisAutoMenu,
                                      this.ThighAutoMenu,
                                      this.NeckMenu,
                                      this.NeckAutoMenu,
                                      this.HeadAutoMenu,
                                      this.MouthAutoMenu,
                                      this.OtherEventsMenu,
                                      this.OtherEventsAutoMenu,
                                      this.BowelAutoMenu,
                                      this.TransferSubMenu);
        }

        /// <summary>
        /// Fits the image inside the control while keeping its aspect ratio, so the polygon regions
        /// stay aligned with the picture. Example: an image of 280 by 560 gives a ratio of 0.5. A
        /// control of 400 by 300 has a ratio of about 1.33, which is greater, so the height becomes
        /// 300, the width 150 and the left edge 200 - 75 = 125.
        /// </summary>
        private void ManikinEventMenu_Resize(object sender, EventArgs e)
        {
            // Both margins are zero, so the image always fills the limiting dimension exactly. A
            // positive value would shrink it by twice the margin and offset it by one margin.
            int marginWidth  = 0;
            int marginHeight = 0;
            // Docking would override the Top, Left, Width and Height set below, so docking is
            // switched off before the manual layout.
            this.ManikinImageMap.Dock = DockStyle.None;
            // The ratio is width over height of the current image. It is the live image or the
            // pause copy, whichever OnPausedChanged last set, and both come from same-named
            // resources.
            var rat = (double)(ManikinImageMap.Image.Width) / ManikinImageMap.Image.Height;
            // A control wider than the image's shape is limited by height, so the image is centred
            // horizontally. If Height is 0 and Width is positive, the division gives positive
            // infinity, which takes this branch and sizes the image to zero height and width.
            if ( (double)( Width ) / ( Height ) > rat )
            {
                ManikinImageMap.Top    = marginHeight;
                ManikinImageMap.Height = Height - marginHeight * 2;
                ManikinImageMap.Width  = (int)( ManikinImageMap.Height * rat );
                ManikinImageMap.Left = ( Width / 2 ) - (ManikinImageMap.Width / 2);
            }
            else
            {
                // Taller or equal shapes are limited by width, so the image is centred vertically.
                // When both sides are 0, the ratio is NaN, the comparison above is false, and this
                // branch also yields a zero size.
                ManikinImageMap.Left   = marginWidth;
                ManikinImageMap.Width  = Width - marginWidth * 2;
                ManikinImageMap.Height = (int)( ManikinImageMap.Width / rat );
                ManikinImageMap.Top = ( Height / 2 ) - (ManikinImageMap.Height / 2);
            }
        }

        /// <summary>
        /// Draws a large translated "PAUSE" title, centred in a box of the given width and height,
        /// with a smaller wrapped resume instruction below it. Both are in the same translucent
        /// grey. If the instruction would run past the bottom, both texts are lifted together by
        /// the overflow.
        /// </summary>
        public static void DrawPauseText( Graphics g, float yoffset, float width, float height, int fontSize,
                                          int spacingBetweenTexts, int smallTextMargin )
        {
            var font = new Font( "Gill Sans MT Ext Condensed Bold", fontSize, FontStyle.Bold );
            // If the requested family is not installed, the Font constructor silently substitutes
            // another family, so comparing Name detects that. The fallback then uses a fixed size
            // of 48 and ignores fontSize.
            if (font.Name != "Gill Sans MT Ext Condensed Bold")
            {
                font = new Font("Arial", 48, FontStyle.Bold);
            }
            // The Japanese, Korean and Chinese locales replace whichever font was chosen above
            // with a fixed-size fallback face: 40, 30 and 40 points. These checks come last, so
            // they win over both fontSize and the missing-font fallback.
            if ( Translator.Locale == "ja" )
                font = new Font( "Arial", 40, FontStyle.Bold );
            if ( Translator.Locale == "ko" )
                font = new Font( "Arial", 30, FontStyle.Bold );
            if ( Translator.Locale == "zh" )
                font = new Font( "Arial", 40, FontStyle.Bold );

            // An alpha of 170 out of 255 makes the grey text partly see-through, so the greyed
            // manikin stays visible beneath it.
            var brush = new SolidBrush( Color.FromArgb( 170, 128, 128, 128 ) );
            float w   = width / 2;
            float h   = height / 2;
            float ww  = width;
            float fh  = font.Height;

            // The title box spans the full width starting at x = 0, since w - ww / 2 equals 0, and
            // is one font line tall. Its top sits two thirds of a line above the vertical middle.
            // Example: height 300 and a line height of 90 give a top of yoffset + 150 - 60.
            var rect = new RectangleF( w - ww / 2, yoffset + h - fh * 2 / 3, ww, fh );
            var fmt  = new StringFormat( StringFormat.GenericTypographic );
            fmt.Alignment     = StringAlignment.Center;
            fmt.LineAlignment = StringAlignment.Center;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // The instruction font is a fifth of the title size but never below 12. A 125-point
            // title gives 25, and the 48-point fallback gives 9.6, which is raised to 12.
            float smallSize = Math.Max( font.Size / 5f, 12f );
            var   smallFmt  = new StringFormat( StringFormat.GenericTypographic );
            var   smallFont = new Font( font.Name, smallSize, FontStyle.Bold );
            smallFmt.Alignment     = StringAlignment.Center;
            smallFmt.LineAlignment = StringAlignment.Near;
            float smallRectY        = rect.Bottom + spacingBetweenTexts;
            // The instruction box starts just below the title plus the spacing, is inset by
            // smallTextMargin on each side, and runs down to one pixel above the bottom of the
            // area. Its height can be small or negative when the title already sits low.
            var smallRect = new RectangleF( rect.X + smallTextMargin, smallRectY, rect.Width - 2 * smallTextMargin, height - smallRectY - 1 );
            // Measuring against the box size with the same format returns the wrapped height of
            // the instruction, which is then compared with the room left below the title.
            SizeF sz         = g.MeasureString( CultureConverter.translate( "PRESS SPACEBAR OR 'START SESSION' BUTTON TO RESUME SESSION" ), smallFont, smallRect.Size, smallFmt );
            if ( sz.Height > smallRect.Height )
            {
                // The overflow amount is subtracted from both boxes so they move up together and
                // keep their spacing. Example: if the text needs 80 but the box is 50 tall, both
                // boxes rise by 30.
                float diff = sz.Height - smallRect.Height;
                rect.Location      = new PointF( rect.Left, rect.Top - diff );
                smallRect.Location = new PointF( smallRect.Left, smallRect.Top - diff );
            }

            // Both strings are drawn with the same translation keys that were used for measuring.
            // Changing the instruction text means changing it in both places, or the measured
            // height no longer matches what is drawn.
            g.DrawString( CultureConverter.translate( "PAUSE" ), font, brush, rect, fmt );
            g.DrawString( CultureConverter.translate( "PRESS SPACEBAR OR 'START SESSION' BUTTON TO RESUME SESSION" ), smallFont, brush, smallRect, smallFmt );
        }

        /// <summary>
        /// Only swaps the displayed image. The pause copy was rendered in the constructor, so
        /// pausing costs no drawing, and resuming restores the resource image.
        /// </summary>
        public void OnPausedChanged( bool paused )
        {
            if ( paused )
                ManikinImageMap.Image = ManikinImageDisabled;
            else
                ManikinImageMap.Image = Properties.Resources.ManikinImage;
        }

        private void ManikinEventMenu_Load( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Styles a context menu with the shared back colour and renderer, and sets its image
        /// scaling to 59 by 16. It puts a blank bitmap of that size on the first item, which makes
        /// the item's image area 59 by 16 even when the item has no image of its own. The menu must
        /// have at least one item, or Items[0] throws.
        /// </summary>
        private void prepareMenu(ContextMenuStrip menu)
        {
            menu.BackColor = CommonStyles.ManikinMenuBackColor;
            menu.Renderer = new SAPSMenuRenderer();
            menu.ImageScalingSize = new System.Drawing.Size(imageScalingWidth, imageScalingHeight);

            var bmp = new System.Drawing.Bitmap(imageScalingWidth, imageScalingHeight);
            menu.Items[0].Image = bmp;
        }

        /// <summary>
        /// Turns "x1,y1,x2,y2,..." into points by taking the values in pairs. "10,20,30,40" gives
        /// (10,20) and (30,40). With an odd count, such as "10,20,30", the array holds Length / 2 =
        /// 1 point and the loop stops before the unpaired value, so the trailing number is ignored.
        /// An empty string splits into one empty entry and yields an empty array. Any entry that is
        /// not a whole number makes int.Parse throw.
        /// </summary>
        private Point[] pointsFromString( string mapString )
        {
            var points = mapString.Split( ',' );
            var p      = new Point[ points.Length / 2 ];
            for ( int i = 0; i < points.Length - 1; i += 2 )
            {
                var  x  = int.Parse( points[i] );
                var  y  = int.Parse( points[i + 1] );
                var pt = new Point( x, y );
                // Index i steps by two, so i / 2 is the point's position: 0, 1, 2 and so on.
                p[i / 2] = pt;
            }
            return p;
        }
    }
}
