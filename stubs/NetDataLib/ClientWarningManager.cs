// Stand-in for NetDataLib (outside library): the client's warning and trace log. Every report is
// written to System.Diagnostics.Trace; warnings, errors and exceptions are also raised as
// WarningEvent for the program's warning views.
using NetCommonLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace NetDataLib
{
    public class ClientWarningManager
    {
        public enum warning_enum
        {
            WRN_DEBUG_INFORMATION,
            SAPS_WarningPropertyGeneral,
            SAPS_WarningNoSAplsByName,
        }

        public class WarningEventArgs : EventArgs
        {
            public WarningEventArgs(string when, string text, string title, ExceptionData.prio_enum prio)
            {
                When = when;
                Text = text;
                Title = title;
                Prio = prio;
            }

            public string When { get; set; }
            public string Text { get; set; }
            public string Title { get; set; }
            public ExceptionData.prio_enum Prio { get; set; }
            public string Source { get; set; }
            public string Target { get; set; }
            public string Stack { get; set; }
        }

        public delegate void WarrningEventHandler(object sender, WarningEventArgs e);
        public delegate void WarrningsClearHandler(object sender);
        public delegate void ClearPopupWarningHandler(string needle);

        public event WarrningEventHandler WarningEvent;
        public event WarrningsClearHandler ClearWarningsEvent;
        public event ClearPopupWarningHandler ClearPopupWarningEvent;

        private static readonly ClientWarningManager sInstance = new ClientWarningManager();

        /// <summary>What is done with each kind of warning; the kinds are the warning_enum members and the kinds of report.</summary>
        public readonly WarningBehaviours warningBehaviours = new WarningBehaviours(
            Enum.GetNames(typeof(warning_enum)).Concat(new[] { "Error", "Exception", "Assert", "Server" }));
        private Action<Exception> mOnException;
        private Action<ExceptionData> mOnMessage;

        public static ClientWarningManager get()
        {
            return sInstance;
        }

        public static string GetTitleString(ExceptionData data)
        {
            return data.Title.Length > 0 ? data.Title : data.Text;
        }

        public static string getTranslatedPrio(ExceptionData.prio_enum prio)
        {
            return prio.ToString();
        }

        /// <summary>Sets who else is told of exceptions and warnings; the bool is kept for the callers' form.</summary>
        public void initialize(bool aShowDialogs, Action<Exception> onException = null, Action<ExceptionData> onMessage = null)
        {
            mOnException = onException;
            mOnMessage = onMessage;
        }

        public void addDataToLocalLog(string aText)
        {
            Write("", aText);
        }

        public void reportTrace(string aText)
        {
            Write("TRACE", aText);
        }

        public void reportException(Exception aException)
        {
            reportException(aException, aException.Message);
        }

        public void reportException(string aText)
        {
            Raise(ExceptionData.prio_enum.Error, "Exception", aText, "", Environment.StackTrace);
        }

        public void reportException(Exception aException, string aText)
        {
            mOnException?.Invoke(aException);
            Raise(ExceptionData.prio_enum.Error, "Exception", aText + ": " + aException, aException.Source ?? "", aException.StackTrace ?? "");
        }

        public void reportError(string aText)
        {
            Raise(ExceptionData.prio_enum.CLIENT_ERROR, "Error", aText, "", Environment.StackTrace);
        }

        public void reportWarning(warning_enum aWarning, string aText)
        {
            reportWarning(aWarning, aText, "", Environment.StackTrace, "", ExceptionData.prio_enum.CLIENT_WARN);
        }

        public void reportWarning(warning_enum aWarning, string aText, string aSource, string aStack, string aTarget, ExceptionData.prio_enum aPrio)
        {
            Raise(aPrio, aWarning.ToString(), aText, aSource, aStack, aTarget);
        }

        /// <summary>Reports an error when the condition does not hold.</summary>
        public void reportAssert(bool aCondition, string aText)
        {
            if (!aCondition)
                Raise(ExceptionData.prio_enum.CLIENT_ERROR, "Assert", aText, "", Environment.StackTrace);
        }

        public void trackEvent(string aName, Dictionary<string, string> aProperties)
        {
            Write("EVENT", aName + " " + string.Join(", ", aProperties.Select(p => p.Key + "=" + p.Value)));
        }

        public void trackTimedEvent(Stopwatch aWatch, string aName, Dictionary<string, string> aProperties)
        {
            Write("EVENT", aName + " (" + aWatch.ElapsedMilliseconds + " ms) " + string.Join(", ", aProperties.Select(p => p.Key + "=" + p.Value)));
        }

        /// <summary>Shows an exception the server reported (handler for ExceptionHandlingClient).</summary>
        public void exceptionReceived(ExceptionData data)
        {
            Raise(data.Prio, "Server", data.Title.Length > 0 ? data.Title + ": " + data.Text : data.Text, data.Source, "");
        }

        public void ClearWarnings()
        {
            ClearWarningsEvent?.Invoke(this);
        }

        /// <summary>Logs, sends on (to the handler given to initialize) and shows a report as its kind's behaviour says.</summary>
        private void Raise(ExceptionData.prio_enum prio, string title, string text, string source, string stack, string target = "")
        {
            WarningBehaviourData behaviour = warningBehaviours.Get(title) ?? new WarningBehaviourData();
            if (behaviour.Log)
                Write(prio.ToString(), title + ": " + text);
            if (behaviour.Send)
                mOnMessage?.Invoke(new ExceptionData { Title = title, Text = text, Source = source, Prio = prio });
            if (behaviour.Show)
                WarningEvent?.Invoke(this, new WarningEventArgs(DateTime.Now.ToString(), text, title, prio) { Source = source, Stack = stack, Target = target });
        }

        private static void Write(string kind, string text)
        {
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + (kind.Length > 0 ? " " + kind + " " : " ") + text);
        }
    }
}
