// Stand-in for NetDataLib (the maker's networking library): the warning and trace reporter,
// writing to System.Diagnostics.Trace.
using System;
using System.Diagnostics;

namespace NetDataLib
{
    public class ClientWarningManager
    {
        static readonly ClientWarningManager instance = new ClientWarningManager();

        public static ClientWarningManager get() { return instance; }

        public void reportTrace(string msg) { Trace.WriteLine("TRACE " + msg); }
        public void reportError(string msg) { Trace.WriteLine("ERROR " + msg); }
        public void reportException(string msg) { Trace.WriteLine("EXCEPTION " + msg); }
        public void reportException(Exception e) { Trace.WriteLine("EXCEPTION " + e); }
        public void reportException(Exception e, string msg) { Trace.WriteLine("EXCEPTION " + msg + ": " + e); }
    }
}
