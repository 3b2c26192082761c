// Stand-in for NetCommonLib (outside library): an exception or warning reported between client and
// simulator server, with its priority.
using System;

namespace NetCommonLib
{
    [Serializable]
    public class ExceptionData
    {
        /// <summary>The priorities the callers name; the numbers are this stand-in's own.</summary>
        public enum prio_enum
        {
            VerboseDebug,
            ServerReceivedVerboseDebug,
            PRIO_LOW,
            LOW,
            PRIO_5,
            Production,
            ExplainFadeOut,
            ServerReceivedExplainFadeOut,
            ExplainStayAfterFadeOut,
            ServerReceivedExplainStayAfterFadeOut,
            ExplainAwaitUserClearFadeOut,
            ServerReceivedExplainAwaitUserClearFadeOut,
            CLIENT_WARN,
            HIGH,
            CLIENT_ERROR,
            Error,
            ABORT_SCENARIO,
            RESTART_PROGRAM,
            RESTART_COMPUTER,
            ABORT_PROGRAM,
        }

        public string Title = "";
        public string Text = "";
        public string Source = "";
        public prio_enum Prio = prio_enum.Error;

        public override string ToString()
        {
            return Prio + " " + Title + ": " + Text;
        }
    }
}
