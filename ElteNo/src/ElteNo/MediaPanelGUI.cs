/*
 * Holds the data for media items that are sent to recipients. MediaData stores a display name, the
 * recipients, a delay kept as whole minutes, and a transfer time stamp. MediaDataFileBased adds a
 * file path, with the file name taken from it, plus playback, size and closing settings. Each of
 * its constructors sets the same defaults: play when free, auto close on, zero seconds and normal
 * size. MediaDataAutoLabReport adds report text and an id. The lab results, radiology and
 * multimedia classes only tell item kinds apart and inherit every setting unchanged.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Zalrevel.ScenarioFileLib;
using static Zalrevel.ScenarioFileLib.Enumerations;
using Lleap.Ui.Base.Bases.UserControls;
using NetDataLib;

namespace ElteNo
{
    public class MediaData
    {

        string displayname;
        /// <summary>
        /// Whole minutes; the Delay property converts between this number and text such as "5 min".
        /// </summary>
        int delay;
        LabReportReciepients reciepients;
        string transferTimeStamp;

        /// <summary>
        /// Nested in MediaData, so every subclass refers to it simply as PlayWhenEnum;
        /// MediaDataFileBased defaults it to PlayWhenFree.
        /// </summary>
        public enum PlayWhenEnum
        {
            PlayNow,
            PlayWhenFree,
            PlayWhenLearnerWants
        }

        /// <summary>
        /// The reciepients argument is stored in Reciepients;
        /// subclasses built through MediaDataFileBased behave the same.
        /// </summary>
        public MediaData(string displayname, LabReportReciepients reciepients)
        {
            Displayname = displayname;
            Reciepients = reciepients;
            // Goes through the Delay setter, so "0 min" is parsed back to 0, the same path any
            // caller's text takes.
            Delay = 0.ToString() + " min";
        }

        public string Displayname
        {
            get { return displayname; }
            set { displayname = value; }
        }

        public string Delay
        {
            get { return delay.ToString() + " min"; }
            // Strips the " min" suffix if present and parses the rest: "5 min" and "5" both store
            // 5, and the getter then returns "5 min"; text that is not a whole number makes
            // Int32.Parse throw FormatException and leaves the old value.
            set
            {
                if (value.Contains(" min"))
                {
                    value = value.Replace(" min", "");
                }
                delay = Int32.Parse(value);
            }
        }

        /// <summary>
        /// Read-only numeric view of the same stored minutes, for callers that need no string
        /// parsing.
        /// </summary>
        public int DelayAsInt
        {
            get { return delay; }
        }

        public LabReportReciepients Reciepients
        {
            get { return reciepients; }
            set { reciepients = value; }
        }

        public string TransferTimeStamp
        {
            get { return transferTimeStamp; }
            set { transferTimeStamp = value; }
        }
    }


    public class MediaDataFileBased : MediaData
    {
        string filename;
        string pathname;
        MediaSizeEnum mediaSize;
        PlayWhenEnum playWhen;
        int autoCloseSeconds;
        int manualCloseSeconds;
        bool autoClose;

        /// <summary>
        /// Passes an empty name and null recipients to the base, then sets the same defaults as the
        /// other constructor.
        /// </summary>
        public MediaDataFileBased() : base("", null)
        {
            // Assigned through the property so that Filename is derived as well and becomes empty
            // here.
            Pathname = "";
            PlayWhen = PlayWhenEnum.PlayWhenFree;
            AutoClose = true;
            AutoCloseSeconds = 0;
            ManualCloseSeconds = 0;
            MediaSize = MediaSizeEnum.NORMAL;
        }
        public MediaDataFileBased(string pathname, string displayname, LabReportReciepients reciepients) : base(displayname, reciepients)
        {
            Pathname = pathname;
            PlayWhen = PlayWhenEnum.PlayWhenFree;
            AutoClose = true;
            AutoCloseSeconds = 0;
            ManualCloseSeconds = 0;
            MediaSize = MediaSizeEnum.NORMAL;
        }

        public string Pathname
        {
            get { return pathname; }
            set
            {
                pathname = value;
                // Keeps Filename in step with the path, e.g. "C:\media\clip.mp4" gives "clip.mp4";
                // setting Filename directly does not change Pathname.
                Filename = Path.GetFileName(pathname);
            }
        }

        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        public MediaSizeEnum MediaSize
        {
            get { return mediaSize; }
            set { mediaSize = value; }
        }

        public PlayWhenEnum PlayWhen
        {
            get { return playWhen; }
            set { playWhen = value; }
        }

        public int AutoCloseSeconds
        {
            get { return autoCloseSeconds; }
            set { autoCloseSeconds = value; }
        }
        public int ManualCloseSeconds
        {
            get { return manualCloseSeconds; }
            set { manualCloseSeconds = value; }
        }
        public bool AutoClose
        {
            get { return autoClose; }
            set { autoClose = value; }
        }
    }


    public class MediaDataAutoLabReport : MediaDataFileBased
    {
        string reportText;
        string autoreportId;

        public MediaDataAutoLabReport(string reportText, string pathname, string displayname, string autoreportId, LabReportReciepients reciepients)
            : base(pathname, displayname, reciepients)
        {
            ReportText = reportText;
            AutoreportId = autoreportId;
        }

        /// <summary>
        /// The setter first turns every "\r\n" into "\n" and then every "\n" into "\r\n", so
        /// existing CRLF pairs are not doubled: "a\nb\r\nc" becomes "a\r\nb\r\nc". A lone "\r" is
        /// left as it is.
        /// </summary>
        public string ReportText
        {
            get { return reportText; }
            set
            {
                // normalize line breaks to "\r\n"
                reportText = value.Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
        }

        public string AutoreportId
        {
            get { return autoreportId; }
            set { autoreportId = value; }
        }
    }


    public class MediaDataLabresults : MediaDataFileBased
    {
        /// <summary>
        /// Calls the parameterless MediaDataFileBased constructor implicitly, so the path is empty
        /// and the recipients are null.
        /// </summary>
        public MediaDataLabresults()
        {
        }

        public MediaDataLabresults(string pathname, string displayname, LabReportReciepients reciepients)
            : base(pathname, displayname, reciepients)
        {
        }
    }




    public class MediaDataRadiology : MediaDataFileBased
    {
        public MediaDataRadiology()
        {
        }

        public MediaDataRadiology(string pathname, string displayname, LabReportReciepients reciepients)
            : base(pathname, displayname, reciepients)
        {
        }
    }

    public class MediaDataMultimedia : MediaDataFileBased
    {
        public MediaDataMultimedia()
        {
        }

        public MediaDataMultimedia(string pathname, string displayname, LabReportReciepients reciepients)
            : base(pathname, displayname, reciepients)
        {
        }
    }

}
