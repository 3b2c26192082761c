/*
 * Lists the debriefing kinds, each paired with display text in its Description attribute; some
 * values share the same text.
 */
using System.ComponentModel;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Description attributes hold the display text for each value.
    /// </summary>
    public enum DebriefingType
    {
        [Description("Unknown")]
        Unknown,
        [Description("Session Viewer")]
        SessionViewer,
        [Description("SimView Server")]
        SimViewServer,
        [Description("None")]
        None,
        [Description("Local")]
        LocalVirtual,
        [Description("SimCapture")]
        CustomDebriefSystem,
        /// <summary>
        /// Shares "SimView Server" with SimViewServer, so mapping that text back to a value is
        /// ambiguous.
        /// </summary>
        [Description("SimView Server")]
        TCP_SVS,
        /// <summary>
        /// Shares "Session Viewer" with SessionViewer.
        /// </summary>
        [Description("Session Viewer")]
        TCP_SVH,
        [Description("Debriefing")]
        LioDebriefing
    }
}
