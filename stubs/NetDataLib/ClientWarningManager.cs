// Stand-in for NetDataLib (outside library): the client's warning and trace log; here lines go
// to System.Diagnostics.Trace.
using System;
using System.Diagnostics;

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

        public void reportException(Exception aException, string aText)
        {
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " EXCEPTION " + aText + ": " + aException);
        }
    }
}
