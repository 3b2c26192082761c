/*
 * Mirrors the simulator's RFID in-range count parameter and raises PropertyChanged for
 * InRangeCount on each change; until SetupParameters runs, the count reads 0.
 */
using System;
using System.ComponentModel;
using NetClientLib;
using NetParamLibCS;
using ObsaVex;

namespace ElteNoWPF.EventViews
{
    /// <summary>
    /// The RFID tags (drugs, devices) the manikin has in range. In auto mode a new tag in range
    /// brings the learner events forward (selectTab).
    /// </summary>
    public class RFID_VM : INotifyPropertyChanged
    {
        private readonly Action selectTab;
        private ParameterDocValue<int> inRangeCount;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Without a callback, auto mode only raises the property change.
        /// </summary>
        public RFID_VM() : this(null)
        {
        }

        public RFID_VM(Action selectTab)
        {
            this.selectTab = selectTab;
        }

        public bool AutoMode { get; set; }

        public int InRangeCount
        {
            get { return inRangeCount == null ? 0 : inRangeCount.paramValue; }
        }

        public void SetupParameters()
        {
            inRangeCount = (ParameterDocValue<int>)ParameterMaker.sGet().createServerMirrorParameter(SessionManager.GetApplicationParameterListName("CL"), "SAPS_RfidInRangeCount", ParameterType.INT);
            // This is the baseline for the listener, and only a rise counts: in auto mode, going
            // from 2 to 3 calls selectTab, while going from 3 to 2 does not. Last is updated after
            // every change.
            int last = inRangeCount.paramValue;
            inRangeCount.AddValueListener((s, e) =>
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(InRangeCount)));
                if (AutoMode && inRangeCount.paramValue > last)
                    selectTab?.Invoke();
                last = inRangeCount.paramValue;
            });
        }
    }
}
