// Stand-in for NetDataLib.Client (outside library): state of the client's exception reporting
// link to the server. Connected until a network exception is reported.
using NetCommonLib;
using System;

namespace NetDataLib.Client
{
    public class ExceptionHandlingClient
    {
        private static readonly ExceptionHandlingClient sInstance = new ExceptionHandlingClient();
        private volatile bool mConnected = true;

        public static ExceptionHandlingClient sGet()
        {
            return sInstance;
        }

        public bool IsConnected()
        {
            return mConnected;
        }

        public void ReportNetworkException()
        {
            mConnected = false;
        }

        public void ReportNetworkConnected()
        {
            mConnected = true;
        }

        private Action<ExceptionData> mExceptionHandlers;

        /// <summary>Adds a handler that is given every exception the server reports to this client.</summary>
        public void AddExceptionHandler(Action<ExceptionData> aHandler)
        {
            mExceptionHandlers += aHandler;
        }

        public void ReportReceivedException(ExceptionData aException)
        {
            ClientWarningManager.get().addDataToLocalLog("Exception received from server: " + aException);
            mExceptionHandlers?.Invoke(aException);
        }
    }
}
