/*
 * Hosts a WPF airway view inside a WinForms user control and connects it to the simulator's airway
 * service. The constructor builds the WPF view, finds its manikin and resistance elements by name,
 * docks the view in topExtensionPanel through an ElementHost, and subscribes both elements to
 * service events. UpdateGUIFromCapabilities later passes the session's manikin type to both
 * elements and sends the resistance and compliance ranges to the service.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using System.Timers;
using ObsaVex;
using ElteNoWPF;
using ElteNoWPF.Airway;
using SimulatorService;
using System.Windows.Forms.Integration;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace ElteNo
{
  public partial class AirwayStatus : GenericUserControl
  {
    private ElteNoWPF.AirwayStatus airway;
    private AirwayManikin manikin;
    private AirwayResistanceCompliance resistance;

    /// <summary>
    /// Settings and dialog for airway
    /// </summary>
    public AirwayStatus(Form parent)
      : base(parent)
    {
      this.InitializeComponent();

      // Main part in WPF
      airway = new ElteNoWPF.AirwayStatus();
      // FindName returns object, so a wrongly typed element makes the cast throw, and a missing
      // name yields null, which fails on the next line.
      manikin = (AirwayManikin)airway.FindName("manikin");
      manikin.ShowComplicationsWhenNotInteractive = true;
      resistance = (AirwayResistanceCompliance)airway.FindName("resistance");

      // ElementHost is the WinForms control that can contain WPF content; Fill docking makes the
      // WPF view follow the panel's size.
      ElementHost host = new ElementHost();
      host.Child = airway;
      host.Dock = DockStyle.Fill;
      this.topExtensionPanel.Controls.Add(host);

      this.DisplayName = "Airway status";

      AirwayManikinEventHelper.WireUpEvents(manikin, SimulatorServiceFactory.Instance.GetService<AirwayService>(), AirwayManikinMode.CONTROL);
      // The service's events are routed to handlers on the resistance element; the subscriptions
      // keep the element referenced by the service for as long as the service lives.
      WireUpResistanceEvents(SimulatorServiceFactory.Instance.GetService<AirwayService>(), resistance);
    }

    /// <summary>
    /// Updates interactive elements based on manikin capabilities
    /// </summary>
    public override void UpdateGUIFromCapabilities()
    {
      ManikinNameEnum manikinType = SessionManager.get().ManikinType;

      AirwayResistanceCompliance waveSelect = (AirwayResistanceCompliance)((ElteNoWPF.AirwayStatus)airway).FindName("resistance");
      waveSelect.UpdateGUIFromCapabilities(manikinType);

      this.manikin.UpdateGUIFromCapabilities(manikinType);
      // After both elements are updated, the service receives the ranges held in static members of
      // the WPF control class.
      this.resistance.UpdateGUIFromCapabilities(manikinType);

      // Update the capabilities of the service
      SimulatorServiceFactory.Instance.GetService<AirwayService>().UpdateServiceFromCapabilities(
        ElteNoWPF.AirwayResistanceCompliance.resistanceRange,
        ElteNoWPF.AirwayResistanceCompliance.complianceRange);
    }

    /// <summary>
    /// Only forwards to the base class; pausing needs no airway-specific handling here.
    /// </summary>
    protected override void OnPausedChanged(bool paused)
    {
      base.OnPausedChanged(paused);
    }

    private void WireUpResistanceEvents(AirwayService airwayService, 
                                        ElteNoWPF.AirwayResistanceCompliance resistance)
    {
      airwayService.ResistanceComplianceChange += resistance.ResistanceComplianceChange;
      airwayService.AirwayIssueChange += resistance.AirwayIssueChange;
      airwayService.ObstructionResistanceChange += resistance.ObstructionResistanceChange;
    }
  }
}
