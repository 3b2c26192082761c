using System;

namespace ElteNoWPF
{
    /// <summary>
    /// The airway complications as a whole: pneumothorax per side (the server's pneumothorax
    /// name, e.g. "OFF"), the on/off issues and the tongue edema in percent.
    /// </summary>
    public class AirwayIssueEventArgs : EventArgs
    {
        public string pneumoLeft = "";
        public string pneumoRight = "";
        public bool laryngospasm;
        public bool pharyngeal;
        public int tongueEdema;
        public bool cervical;
        public bool trismus;
        public bool fbao;
    }
}
