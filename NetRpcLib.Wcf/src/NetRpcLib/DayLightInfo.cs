using System;

namespace NetRpcLib
{
    /// <summary>
    /// Start of standard or daylight-saving time, sent with SetServerTime (day is the week of the month, 5 = last).
    /// </summary>
    [Serializable]
    public class DayLightInfo
    {
        public string name = "";
        public int bias;
        public int month;
        public int dayOfWeek;
        public int day;
        public int hour;
        public int minute;
    }
}
