// Stand-in for NetDataLib (outside library): the client's warning and trace log; here lines go
// to System.Diagnostics.Trace.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace NetDataLib
{
    public class ClientWarningManager
    {
        private static readonly ClientWarningManager sInstance = new ClientWarningManager();

        public static ClientWarningManager get()
        {
            return sInstance;
        }

        public void addDataToLocalLog(string aText)
        {
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + aText);
        }

        public void reportTrace(string aText)
        {
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " TRACE " + aText);
        }

        public void reportException(Exception aException, string aText = "")
        {
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " EXCEPTION " + aText + ": " + aException);
        }
    
        /// <summary>A usage event with its properties, written to the trace.</summary>
        public void trackEvent(string aName, Dictionary<string, string> aProperties)
        {
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " EVENT " + aName + " " + string.Join(", ", aProperties.Select(p => p.Key + "=" + p.Value)));
        }

        /// <summary>A usage event with the time the stopwatch has measured.</summary>
        public void trackTimedEvent(Stopwatch aWatch, string aName, Dictionary<string, string> aProperties)
        {
            trackEvent(aName + " (" + aWatch.ElapsedMilliseconds + " ms)", aProperties);
        }
    }
}
