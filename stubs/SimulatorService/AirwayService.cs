// Stands in for SimulatorService.AirwayService (outside library): tells the airway views when the
// simulator changes lung resistance/compliance, airway issues or obstruction resistance, and keeps
// the ranges the manikin supports. The changes come from the simulator; with state kept in memory
// (see SimulatorState) they are raised by nothing here.
using System;

namespace SimulatorService
{
    public class AirwayService
    {
        public event EventHandler ResistanceComplianceChange;
        public event EventHandler AirwayIssueChange;
        public event EventHandler ObstructionResistanceChange;

        public object ResistanceRange { get; private set; }
        public object ComplianceRange { get; private set; }

        public void UpdateServiceFromCapabilities(object resistanceRange, object complianceRange)
        {
            ResistanceRange = resistanceRange;
            ComplianceRange = complianceRange;
        }
    }
}
