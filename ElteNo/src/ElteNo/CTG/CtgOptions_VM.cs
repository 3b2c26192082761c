/*
 * SetupParameters creates one server mirror parameter per option in the application's "CL"
 * parameter list and keeps each in a field. ShowCtg, ShowVitals and ProbeConnected read and write
 * those parameters. Every value change that comes from a parameter raises PropertyChanged for the
 * matching property, so bound views refresh. SetupParameters must run before any of these
 * properties is set, because the setters use the fields without a null check.
 */
using System.ComponentModel;
using NetClientLib;
using NetParamLibCS;
using ObsaVex;

namespace ElteNo.CTG
{
    /// <summary>
    /// The CTG options pane: whether the fetal monitor shows the CTG and the vitals, and whether
    /// the CTG probe is attached; each choice is the simulator's CTG control parameter.
    /// </summary>
    public class CtgOptions_VM : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds only whether the library is enabled. It starts enabled and raises PropertyChanged
        /// on every set, even when the value does not change.
        /// </summary>
        public class CtgLibrary_VM : INotifyPropertyChanged
        {
            private bool isEnabled = true;

            public event PropertyChangedEventHandler PropertyChanged;

            public bool IsEnabled
            {
                get { return isEnabled; }
                set
                {
                    isEnabled = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsEnabled)));
                }
            }
        }

        private ParameterDocValue<bool> showCtg;
        private ParameterDocValue<bool> showVitals;
        private ParameterDocValue<bool> probeConnected;

        public event PropertyChangedEventHandler PropertyChanged;

        public CtgLibrary_VM Library { get; } = new CtgLibrary_VM();

        public void SetupParameters()
        {
            string list = SessionManager.GetApplicationParameterListName("CL");
            ParameterMaker pm = ParameterMaker.sGet();
            showCtg = Mirror(pm, list, "Zalrevel.Control.CTG.ShowCtg", nameof(ShowCtg));
            showVitals = Mirror(pm, list, "Zalrevel.Control.CTG.ShowVitals", nameof(ShowVitals));
            probeConnected = Mirror(pm, list, "Zalrevel.Control.CTG.ProbeConnected", nameof(ProbeConnected));
        }

        private ParameterDocValue<bool> Mirror(ParameterMaker pm, string list, string name, string property)
        {
            // The result is cast directly to ParameterDocValue<bool>, so a parameter of another
            // kind fails here with an InvalidCastException.
            ParameterDocValue<bool> p = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, name, ParameterType.NON_SESSION);
            // The listener captures the property name passed in, so a server change to the
            // ProbeConnected parameter notifies ProbeConnected and nothing else.
            p.AddValueListener((s, e) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property)));
            return p;
        }

        /// <summary>
        /// Before SetupParameters has run, the getters return false rather than touch a null field.
        /// </summary>
        public bool ShowCtg { get { return showCtg != null && showCtg.paramValue; } set { showCtg.paramValue = value; } }
        public bool ShowVitals { get { return showVitals != null && showVitals.paramValue; } set { showVitals.paramValue = value; } }
        public bool ProbeConnected { get { return probeConnected != null && probeConnected.paramValue; } set { probeConnected.paramValue = value; } }
    }
}
