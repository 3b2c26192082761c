/*
 * Turns two named parameters into .NET events. SetupParameters must be called first, because it
 * assigns the parameters and registers their change callbacks. A change to the drug parameter is
 * parsed into a DrugChanged and raised only when the value is non-empty. A change to the RFID
 * parameter raises one of two constant event ids, chosen by whether the parameter value is empty.
 */
using System;
using ObsaVex;
using NetParamLibCS;

namespace InstructorApplication
{
    class EventLib
    {
        private const string EventRfidsInRange = "Zalrevel.Internal.RFIDs in range";
        private const string EventNoRfidsInRange = "Zalrevel.Internal.No RFIDS in range";

        private ParameterDocValue<string> ongoingDrugChanged;
        public event Action<IDrugChanged> OngoingDrugChanged;

        private ParameterDocValue<string> rfidsInRange;
        public event Action<string> RFIDsInRangeChanged;

        private class DrugChanged : IDrugChanged
        {
            private const Char SplitChar = '✂';

            /// <summary>
            /// The value holds four fields joined by SplitChar: drug, route, dose so far, seconds
            /// remaining. For "A✂oral✂5 mg✂30" this gives DrugId "Zalrevel.Drug.A", RouteId "oral",
            /// DoseAndUnitSoFar "5 mg" and SecondsRemaining 30. Fewer than four fields throws
            /// IndexOutOfRangeException.
            /// </summary>
            internal DrugChanged(string id)
            {
                var parts = id.Split(SplitChar);
                DrugId = "Zalrevel.Drug." + parts[0];
                RouteId = parts[1];
                DoseAndUnitSoFar = parts[2];
                // TryParse writes 0 to its out value when it fails, so a non-numeric fourth field
                // gives SecondsRemaining 0, not -1.
                var val = -1;
                Int32.TryParse(parts[3], out val);
                SecondsRemaining = val;
            }

            public string DrugId { get; private set; }

            public string RouteId { get; private set; }

            public string DoseAndUnitSoFar { get; private set; }

            public int SecondsRemaining { get; private set; }
        }

        public EventLib()
        {
            // Empty
        }

        public void SetupParameters()
        {
            // Each callback reads the current paramValue of its parameter and raises the matching
            // event.
            ParameterLib.Assign(out rfidsInRange, "SAPS_rfidsInRange", OnRfidsInRange);
            ParameterLib.Assign(out ongoingDrugChanged, "OngoingDrugChanged", OnOngoingDrugChanged);
        }

        private void OnOngoingDrugChanged()
        {
            var parm = ongoingDrugChanged.paramValue;

            // A cleared (null or empty) value raises nothing, so the DrugChanged constructor never
            // sees an empty string.
            if (String.IsNullOrEmpty(parm)) return;

            if (OngoingDrugChanged != null)
            {
                OngoingDrugChanged(new DrugChanged(parm));
            }
        }

        private void OnRfidsInRange()
        {
            if (RFIDsInRangeChanged != null)
            {
                RFIDsInRangeChanged(CurrentRfidsInRange);
            }
        }

        public string CurrentRfidsInRange
        {
            get
            {
                // Before SetupParameters, or while the value is empty, this gives the "No RFIDS in
                // range" id; any non-empty value gives the "RFIDs in range" id.
                return (this.rfidsInRange != null && !String.IsNullOrEmpty(this.rfidsInRange.paramValue)) ? EventRfidsInRange : EventNoRfidsInRange;
            }
        }
    }
}
