using System;

namespace NetRpcLib
{
    /// <summary>
    /// A media file (x-ray, multimedia, lab result) handed to the patient monitor. Times are in
    /// seconds; introduceTimeReal is the master clock at sending; index is -1 until the server
    /// numbers the action.
    /// </summary>
    [Serializable]
    public class MediaAction
    {
        public enum MediaType
        {
            Radiology,
            Multimedia,
            Labresults,
        }

        public int introduceTime;
        public long introduceTimeReal;
        public bool showed;
        public int index;
        public string mediaName = "";
        public string fileName = "";
        public int delay;
        public bool waitForOngoing;
        public int autoCloseSeconds;
        public int manualCloseSeconds;
        public string autoreportId = "";
        public int mediaSize;
    }
}
