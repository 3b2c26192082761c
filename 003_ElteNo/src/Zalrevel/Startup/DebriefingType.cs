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
        SimViewServer
    }
}
