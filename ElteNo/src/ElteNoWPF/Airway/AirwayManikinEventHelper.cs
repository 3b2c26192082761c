/*
 * Connects an AirwayManikin to the airway state held by the AirwayStatusManager singleton. Issue
 * changes from the airway service or the manager redraw the complications, and resistance changes
 * update the findings text. In CONTROL mode, each switch the user makes on the drawing writes all
 * complications back to the manager's parameters. The lambdas stay subscribed to the singleton's
 * events, so each call to WireUpEvents adds another set of handlers.
 */
using SimulatorService;

namespace ElteNoWPF.Airway
{
    public enum AirwayManikinMode
    {
        VIEW,
        CONTROL
    }

    /// <summary>
    /// Makes an airway drawing follow the patient's airway: the complications the simulator
    /// reports (airway service and AirwayStatusManager) are shown on it; in CONTROL mode the
    /// complications switched on the drawing go to the AirwayStatusManager.
    /// </summary>
    public static class AirwayManikinEventHelper
    {
        public static void WireUpEvents(AirwayManikin manikin, AirwayService airwayService, AirwayManikinMode mode)
        {
            manikin.IsInteractive = mode == AirwayManikinMode.CONTROL;
            // The current issues are read from the manager rather than from this event's
            // arguments.
            airwayService.AirwayIssueChange += (s, e) => Show(manikin, AirwayStatusManager.Instance.AirwayIssues);
            AirwayStatusManager.Instance.AirwayIssueChange += (s, args) => Show(manikin, args);
            AirwayStatusManager.Instance.ResistanceComplianceChange += (s, args) =>
            {
                manikin.ResistanceLeftPercent = args.resistanceLeft;
                manikin.ResistanceRightPercent = args.resistanceRight;
            };
            // VIEW mode leaves the check boxes disabled, so user clicks on the drawing cannot feed
            // back into the manager.
            if (mode == AirwayManikinMode.CONTROL)
            {
                manikin.AirwayIssueChange += (s, args) =>
                {
                    AirwayStatusManager.Instance.PneumothoraxLeftParam = args.pneumoLeft;
                    AirwayStatusManager.Instance.PneumothoraxRightParam = args.pneumoRight;
                    AirwayStatusManager.Instance.LaryngospasmParam = args.laryngospasm;
                    AirwayStatusManager.Instance.PharyngObstructParam = args.pharyngeal;
                    AirwayStatusManager.Instance.TongueEdemaParam = args.tongueEdema;
                    AirwayStatusManager.Instance.CervicalMotionParam = args.cervical;
                    AirwayStatusManager.Instance.TrismusParam = args.trismus;
                    AirwayStatusManager.Instance.FBAOParam = args.fbao;
                };
            }
        }

        private static void Show(AirwayManikin manikin, AirwayIssueEventArgs args)
        {
            // A side counts as compressed when its pneumothorax name is neither the OFF name nor
            // empty; the TENSION name, for example, compresses it.
            string off = Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnumToString(Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum.OFF);
            manikin.LeftLungCompressed = args.pneumoLeft != off && args.pneumoLeft != "";
            manikin.RightLungCompressed = args.pneumoRight != off && args.pneumoRight != "";
            manikin.LarynxVisible = args.laryngospasm;
            manikin.PharynxVisible = args.pharyngeal;
            // Edema above 50 shows as full and 1 to 50 as half; 0 or below shows neither. For
            // example, 30 gives half.
            manikin.TongueVisible = args.tongueEdema > 50;
            manikin.TongueHalfVisible = args.tongueEdema > 0 && args.tongueEdema <= 50;
            manikin.CervicalVisible = args.cervical;
            manikin.TrismusVisible = args.trismus;
            manikin.FBAOVisible = args.fbao;
        }
    }
}
