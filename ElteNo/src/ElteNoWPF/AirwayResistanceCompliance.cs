using System;
using System.Windows.Controls;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace ElteNoWPF
{
    /// <summary>
    /// Lung resistance and compliance of the patient as the airway service reports them.
    /// </summary>
    public class AirwayResistanceCompliance : UserControl
    {
        /// <summary>Resistance and compliance steps the views offer, in percent of the manikin's range.</summary>
        public static int[] resistanceRange = { 0, 25, 50, 75, 100 };
        public static int[] complianceRange = { 0, 25, 50, 75, 100 };

        private readonly TextBlock text = new TextBlock();

        public AirwayResistanceCompliance()
        {
            Content = text;
        }

        public void UpdateGUIFromCapabilities(ManikinNameEnum manikin)
        {
            Show();
        }

        public void ResistanceComplianceChange(object sender, EventArgs args)
        {
            Show();
        }

        public void AirwayIssueChange(object sender, EventArgs args)
        {
            Show();
        }

        public void ObstructionResistanceChange(object sender, EventArgs args)
        {
            Show();
        }

        private void Show()
        {
            AirwayIssueEventArgs issues = AirwayStatusManager.Instance.AirwayIssues;
            text.Text = "Airway obstruction: " + (issues.laryngospasm || issues.pharyngeal || issues.fbao ? "yes" : "no");
        }
    }
}
