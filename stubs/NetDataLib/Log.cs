// Stands in for NetDataLib.Log (outside library): the library's log, written here to the trace
// listeners with a time stamp.
using System;
using System.Diagnostics;

namespace NetDataLib
{
    public static class Log
    {
        public static void Error(string message)
        {
            Trace.TraceError(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message);
        }
    
        public static void Error(Exception exception, string message)
        {
            Error(message + ": " + exception);
        }

        public static void Error(Exception exception)
        {
            Error(exception.ToString());
        }

        public static void Info(string message)
        {
            Trace.TraceInformation(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message);
        }
    }
}
