/*
 * Hosts a WPF airway view inside a Windows Forms control and keeps its manikin picture, its
 * sliders and the shared airway status manager in step. The constructor puts the WPF view in an
 * ElementHost in the top extension panel, finds the manikin and slider controls by name, and
 * subscribes to the manikin's issue changes and to several status manager events. Edits made on
 * the manikin are written to the status manager. Status manager events update the manikin's flags,
 * animation step and resistance figures, the preset combo box and the tongue fallback checkbox.
 * Parameters are set up on Load, and pausing dims and disables the view.
 */
using System;
using System.Windows.Forms;
using ObsaVex;
using NetLicenses;
using System.ComponentModel;

namespace ElteNo
{
   public class AirwayBreathing : GenericUserControl
   {
      private IContainer components;

      /// <summary>
      /// Gets the WPF view as its child and is docked into TopExtensionPanel in the constructor.
      /// </summary>
      System.Windows.Forms.Integration.ElementHost WPFHost = new System.Windows.Forms.Integration.ElementHost();
      ElteNoWPF.AirwayBreathing airwayBreathing = new ElteNoWPF.AirwayBreathing();

      /// <summary>
      /// Looked up by name in the constructor, so the WPF view must contain an element named
      /// manikin of this type, or the lines after the lookup fail.
      /// </summary>
      ElteNoWPF.AirwayManikin manikin;
      /// <summary>
      /// Same rule as manikin: the WPF view must contain an element named sliderControls of this
      /// type.
      /// </summary>
      ElteNoWPF.SlidersAndControls sliderControls;

      public AirwayBreathing(Control parent, Form mainForm) : base(mainForm)
      {
         this.Parent = parent;


         InitializeComponent();

         WPFHost.Child = airwayBreathing;
         WPFHost.Dock = DockStyle.Fill;
         WPFHost.BackColor = System.Drawing.Color.Transparent;
         TopExtensionPanel.Controls.Add(WPFHost);

         manikin = (ElteNoWPF.AirwayManikin)airwayBreathing.FindName("manikin");
         manikin.IsInteractive = true;
         sliderControls = (ElteNoWPF.SlidersAndControls)airwayBreathing.FindName("sliderControls");

         // Edits on the manikin go to the status manager through this handler, and changes from
         // the manager come back through the handlers subscribed below.
         manikin.AirwayIssueChange += new ElteNoWPF.AirwayManikin.AirwayIssueChangeHandler(manikin_AirwayIssueChange);

         // The status manager is a shared instance, and its events drive every view update in the
         // handlers that follow.
         ElteNoWPF.AirwayStatusManager.Instance.AirwayIssueChange += new ElteNoWPF.AirwayStatusManager.AirwayIssueChangeHandler(Instance_AirwayIssueChange);
         ElteNoWPF.AirwayStatusManager.Instance.BreathAnimationStepChange += new ElteNoWPF.AirwayStatusManager.BreathAnimationStepChangeHandler(BreathAnimationStepChange);
         ElteNoWPF.AirwayStatusManager.Instance.ResistanceComplianceChange += new ElteNoWPF.AirwayStatusManager.ResistanceComplianceChangeHandler(Instance_ResistanceComplianceChange);
         ElteNoWPF.AirwayStatusManager.Instance.presetChangedEvent += new ElteNoWPF.AirwayStatusManager.presetChangedEventHandler(PresetChanged);
         ElteNoWPF.AirwayStatusManager.Instance.tongueFallbackChangedEvent += new ElteNoWPF.AirwayStatusManager.tongueFallbackChangedEventHandler(tongueFallbackChanged);
         ElteNoWPF.AirwayStatusManager.Instance.StomachInflationDetectedChange += new ElteNoWPF.AirwayStatusManager.StomachInflationDetectedChangeHandler(Instance_StomachInflationDetectedChange);
         ElteNoWPF.AirwayStatusManager.Instance.RightStemIntubationDetectedChange +=new ElteNoWPF.AirwayStatusManager.RightStremIntubationDetectedChangeHandler(Instance_RightStemIntubationDetectedChange);
         Load += AirwayBreathing_Load;

         // Applies the manikin capabilities once at construction; OnPausedChanged applies them
         // again on each pause change.
         UpdateGUIFromCapabilities();
      }

      void AirwayBreathing_Load(object sender, EventArgs e)
      {
         // Runs on Load, which comes only after construction, so all the manager subscriptions
         // above are already in place when setup starts.
         ElteNoWPF.AirwayStatusManager.Instance.SetupParameters();
      }

      void PresetChanged(object sender, ElteNoWPF.AirwayStatusManager.AirwayPresetEnum val)
      {
         // Assigns only when the index differs, so the same index is not set again. The enum value
         // is used directly as the combo box index, so enum order must match item order.
         if (sliderControls.getPresetComboBox().SelectedIndex != (int)val)
         {
            sliderControls.getPresetComboBox().SelectedIndex = (int)val;
         }
      }

       void tongueFallbackChanged(object sender, bool val)
       {
          // The checkbox can be null, and then the update is skipped.
          if (sliderControls.getTongueFallbackCheckbox() != null)
          {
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

      void Instance_ResistanceComplianceChange(object sender, ElteNoWPF.ResistanceComplianceEventArgs args)
      {
         manikin.ResistanceLeftPercent = args.resistanceLeft;
         manikin.ResistanceRightPercent = args.resistanceRight;
      }

      void Instance_AirwayIssueChange(object handler, ElteNoWPF.AirwayIssueEventArgs args)
      {
         // A tension pneumothorax shows the needle; any pneumothorax compresses the lung.
         manikin.PneumoLeftVisible        = args.pneumoLeft == Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnumToString(Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum.TENSION);
         manikin.PneumoRightVisible       = args.pneumoRight == Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnumToString(Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum.TENSION);
         // Both values are compared by their string form, so args must carry the same strings. A
         // left value equal to the TENSION string sets both PneumoLeftVisible and
         // LeftLungCompressed, while any other string that is not OFF only compresses the lung.
         manikin.LeftLungCompressed       = args.pneumoLeft != Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnumToString(Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum.OFF);
         manikin.RightLungCompressed      = args.pneumoRight != Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnumToString(Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum.OFF);
         manikin.LarynxVisible            = args.laryngospasm;
         manikin.PharynxVisible           = args.pharyngeal;
         // Tongue edema above 50 percent shows the full tongue, and values in (0, 50] show the half
         // tongue; 30 shows half, 80 full, 0 neither.
         manikin.TongueVisible            = args.tongueEdema > 50;
         manikin.TongueHalfVisible        = args.tongueEdema > 0 && args.tongueEdema <= 50;
         manikin.CervicalVisible          = args.cervical;
         manikin.TrismusVisible           = args.trismus;
         manikin.FBAOVisible              = args.fbao;

         // After any issue change from the manager, no preset is shown as selected.
         sliderControls.clearPresetSelection();
      }

      void manikin_AirwayIssueChange(object handler, ElteNoWPF.AirwayIssueEventArgs args)
      {
         // Every override taken from the manikin is written to the status manager.
         ElteNoWPF.AirwayStatusManager.Instance.PneumothoraxLeftParam = args.pneumoLeft;
         ElteNoWPF.AirwayStatusManager.Instance.PneumothoraxRightParam = args.pneumoRight;
         ElteNoWPF.AirwayStatusManager.Instance.LaryngospasmParam = args.laryngospasm;
         ElteNoWPF.AirwayStatusManager.Instance.PharyngObstructParam = args.pharyngeal;
         ElteNoWPF.AirwayStatusManager.Instance.TongueEdemaParam = args.tongueEdema;
         ElteNoWPF.AirwayStatusManager.Instance.CervicalMotionParam = args.cervical;
         ElteNoWPF.AirwayStatusManager.Instance.TrismusParam = args.trismus;
         ElteNoWPF.AirwayStatusManager.Instance.FBAOParam = args.fbao;

         sliderControls.clearPresetSelection();
      }

      void BreathAnimationStepChange(object handler, int currentStep)
      {
         // The step number passes straight through to choose the breathing animation frame.
         manikin.CurrentStep = currentStep;
      }

      protected override void OnPausedChanged(bool paused)
      {
         // When paused the view is dimmed to 0.3 opacity and disabled.
         airwayBreathing.IsEnabled = !paused;
         airwayBreathing.Opacity = paused ? 0.3 : 1;

         UpdateGUIFromCapabilities();
      }


       protected void UpdateGUIFromCapabilities()
       {
          // Resistance and compliance have their own view now (airway status), not these sliders.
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
