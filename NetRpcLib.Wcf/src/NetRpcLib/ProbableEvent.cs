using System;

namespace NetRpcLib
{
    /// <summary>
    /// An action the instructor is likely to log, with its place in each category view.
    /// </summary>
    [Serializable]
    public class ProbableEvent
    {
        public string eventName = "";
        public string tag = "";
        public string route = "";
        public string docParam = "";
        public string abcCategory = "";
        public int abcOrderId;
        public string one23Category = "";
        public int one23OrderId;
        public string userCategory = "";
        public int userOrderId;
        public string toggleEvent = "";
        public string autoEvent = "";
        public int nrDone;
    }
}
