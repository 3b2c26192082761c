using System;
using System.Windows.Forms;
using ObsaVex;
using NetLicenses;
using System.ComponentModel;

namespace ElteNo
{
   /// <summary>
   /// Windows Forms wrapper that hosts the WPF airway view and keeps it in step with
   /// AirwayStatusManager events.
   /// </summary>
   public class AirwayBreathing : GenericUserControl
   {
      private IContainer components;

      System.Windows.Forms.Integration.ElementHost WPFHost = new System.Windows.Forms.Integration.ElementHost();
      ElteNoWPF.AirwayBreathing airwayBreathing = new ElteNoWPF.AirwayBreathing();

      ZalrevelWidgetsWPF.AirwayManikin manikin;
      ElteNoWPF.SlidersAndControls sliderControls;

      public AirwayBreathing(Control parent, Form mainForm) : base(mainForm)
      {
         this.Parent = parent;


         InitializeComponent();

         // The WPF view is hosted in the top extension panel, filling it.
         WPFHost.Child = airwayBreathing;
         WPFHost.Dock = DockStyle.Fill;
         WPFHost.BackColor = System.Drawing.Color.Transparent;
         TopExtensionPanel.Controls.Add(WPFHost);

         // Both lookups cast the result of FindName, so renaming these elements in the WPF markup
         // breaks construction.
         manikin = (ZalrevelWidgetsWPF.AirwayManikin)airwayBreathing.FindName("manikin");
         manikin.IsInteractive = true;
         sliderControls = (ElteNoWPF.SlidersAndControls)airwayBreathing.FindName("sliderControls");

         // Edits made on the manikin go to the status manager; updates from the status manager
         // come back through Instance_AirwayIssueChange.
         manikin.AirwayIssueChange += new ZalrevelWidgetsWPF.AirwayManikin.AirwayIssueChangeHandler(manikin_AirwayIssueChange);

         ElteNoWPF.AirwayStatusManager.Instance.AirwayIssueChange += new ElteNoWPF.AirwayStatusManager.AirwayIssueChangeHandler(Instance_AirwayIssueChange);
         ElteNoWPF.AirwayStatusManager.Instance.BreathAnimationStepChange += new ElteNoWPF.AirwayStatusManager.BreathAnimationStepChangeHandler(BreathAnimationStepChange);
         ElteNoWPF.AirwayStatusManager.Instance.ResistanceComplianceChange += new ElteNoWPF.AirwayStatusManager.ResistanceComplianceChangeHandler(Instance_ResistanceComplianceChange);
         ElteNoWPF.AirwayStatusManager.Instance.presetChangedEvent += new ElteNoWPF.AirwayStatusManager.presetChangedEventHandler(PresetChanged);
         ElteNoWPF.AirwayStatusManager.Instance.tongueFallbackChangedEvent += new ElteNoWPF.AirwayStatusManager.tongueFallbackChangedEventHandler(tongueFallbackChanged);
         ElteNoWPF.AirwayStatusManager.Instance.StomachInflationDetectedChange += new ElteNoWPF.AirwayStatusManager.StomachInflationDetectedChangeHandler(Instance_StomachInflationDetectedChange);
         ElteNoWPF.AirwayStatusManager.Instance.RightStemIntubationDetectedChange +=new ElteNoWPF.AirwayStatusManager.RightStremIntubationDetectedChangeHandler(Instance_RightStemIntubationDetectedChange);
         // Parameters are set up on Load rather than here, after the control has been created.
         Load += AirwayBreathing_Load;

         UpdateGUIFromCapabilities();
      }

      void AirwayBreathing_Load(object sender, EventArgs e)
      {
         ElteNoWPF.AirwayStatusManager.Instance.SetupParameters();
      }

      void PresetChanged(object sender, int val)
      {
         // Only sets the index when it differs, so no selection change fires for the same preset.
         if (sliderControls.getPresetComboBox().SelectedIndex != val)
         {
            sliderControls.getPresetComboBox().SelectedIndex = val;
         }
      }

       void tongueFallbackChanged(object sender, bool enabled, bool val)
       {
          // The checkbox lookup may return null, in which case the update is skipped.
          if (sliderControls.getTongueFallbackCheckbox() != null)
          {
              sliderControls.getTongueFallbackCheckbox().IsEnabled = enabled;
              sliderControls.getTongueFallbackCheckbox().IsChecked = val;
          }
       }

      void Instance_RightStemIntubationDetectedChange(object sender, bool intub)
      {
         manikin.HasRightStemIntubation = intub;
      }

      void Instance_StomachInflationDetectedChange(object sender, bool infl)
      {
         manikin.HasStomachDistention = infl;
      }

      void Instance_ResistanceComplianceChange(object sender, ZalrevelWidgetsWPF.ResistanceComplianceEventArgs args)
      {
         manikin.ResistanceLeft = ElteNoWPF.AirwayStatusManager.Instance.resistanceConverter(args.resistanceLeft);
         manikin.ResistanceRight = ElteNoWPF.AirwayStatusManager.Instance.resistanceConverter(args.resistanceRight);
      }

      void Instance_AirwayIssueChange(object handler, ZalrevelWidgetsWPF.AirwayIssueEventArgs args)
      {
         manikin.PneumoLeftVisible        = args.pneumoLeft == 1;
         manikin.PneumoRightVisible       = args.pneumoRight == 1;
         manikin.LeftLungCompressed       = args.pneumoLeft == 1;
         manikin.RightLungCompressed      = args.pneumoRight == 1;
         manikin.LarynxVisible            = args.laryngospasm == 1;
         manikin.PharynxVisible           = args.pharyngeal == 1;
         // Tongue edema above 0.5 shows the full tongue, and values in (0, 0.5] show the half
         // tongue; 0.3 shows half, 0.8 full, 0 neither.
         manikin.TongueVisible            = args.tongueEdema > 0.5;
         manikin.TongueHalfVisible        = args.tongueEdema > 0 && args.tongueEdema <= 0.5;
         manikin.CervicalVisible          = args.cervical == 1;
         manikin.TrismusVisible           = args.trismus == 1;
         manikin.FBAOVisible              = args.fbao == 1;

         // Any airway change means the state no longer matches a named preset.
         sliderControls.clearPresetSelection();
      }

      void manikin_AirwayIssueChange(object handler, ZalrevelWidgetsWPF.AirwayIssueEventArgs args)
      {
         // Every override taken from the manikin is written to the status manager, with the
         // tension pneumothorax flag set first.
         ElteNoWPF.AirwayStatusManager.Instance.IsTensionPneumothoraxAtValueOne = true;
         ElteNoWPF.AirwayStatusManager.Instance.OverridePneumothoraxLeftParam = args.pneumoLeft;
         ElteNoWPF.AirwayStatusManager.Instance.OverridePneumothoraxRightParam = args.pneumoRight;
         ElteNoWPF.AirwayStatusManager.Instance.OverrideLaryngospasmParam = args.laryngospasm;
         ElteNoWPF.AirwayStatusManager.Instance.OverridePharyngObstructParam = args.pharyngeal;
         ElteNoWPF.AirwayStatusManager.Instance.OverrideTongueEdemaParam = args.tongueEdema;
         ElteNoWPF.AirwayStatusManager.Instance.OverrideCervicalMotionParam = args.cervical;
         ElteNoWPF.AirwayStatusManager.Instance.OverrideTrismusParam = args.trismus;
         ElteNoWPF.AirwayStatusManager.Instance.OverrideFBAOParam = args.fbao;

         sliderControls.clearPresetSelection();
      }

      void BreathAnimationStepChange(object handler, int currentStep)
      {
         manikin.CurrentStep = currentStep;
      }

      protected override void OnPausedChanged(bool paused)
      {
         // When paused the view is dimmed to 0.3 opacity and disabled, with the manikin overlay
         // shown.
         manikin.OverlayVisible = paused;
         airwayBreathing.IsEnabled = !paused;
         airwayBreathing.Opacity = paused ? 0.3 : 1;

         UpdateGUIFromCapabilities();
      }


       protected void UpdateGUIFromCapabilities()
       {
          // Compliance controls are shown only when neither response 7 nor 6 is supported, and
          // hidden otherwise.
          if (!IsParameterSupported((Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum)7) && !IsParameterSupported((Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum)6))
          {
              sliderControls.ComplianceControlsVisibleState = ZalrevelWidgets.ControlVisibleState.EnabledVisible;
          } else
          {
              sliderControls.ComplianceControlsVisibleState = ZalrevelWidgets.ControlVisibleState.Hidden;
          }

          // The four-position resistance control follows the same rule for responses 5 and 4.
          if (!IsParameterSupported((Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum)5) && !IsParameterSupported((Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum)4))
          {
              sliderControls.FourPosResistanceVisibleState = ZalrevelWidgets.ControlVisibleState.EnabledVisible;
          } else
          {
              sliderControls.FourPosResistanceVisibleState = ZalrevelWidgets.ControlVisibleState.Hidden;
          }
          manikin.UpdateGUIFromCapabilities(ManikinTypeManager.Manikin);
          sliderControls.UpdateGUIFromCapabilities(ManikinTypeManager.Manikin);
       }

      #region Windows Form Designer generated code

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AirwayBreathing));
         this.SuspendLayout();
         // 
         // topExtensionPanel
         // 
         resources.ApplyResources(this.topExtensionPanel, "topExtensionPanel");
         // 
         // AirwayBreathing
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.Transparent;
         this.Name = "AirwayBreathing";
         this.ResumeLayout(false);
      }

      #endregion
   }
}
