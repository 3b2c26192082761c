/*
 * Keeps one shared instance that mirrors five airway parameters and one override id from the
 * server under the parameter list "CL", and reports which airway device is active. SetupParameters
 * must run first: until then every parameter field is null, so registerTube would throw and
 * getActiveTube would return Extubated. After setup, any value, enabled or event change on a
 * mirrored parameter calls intubationChanged. That method scans the flags again and raises
 * intubationEventHandler only when the result differs from the last one it saw.
 */
using System;
using System.Collections.Generic;
using NetClientLib;
using NetParamLibCS;

namespace ElteNo
{
    public sealed class IntubationManager
    {
        private static readonly IntubationManager instance = new IntubationManager();

        public const string ParameterListName = "CL";

        private ParameterMaker pm = ParameterMaker.sGet();
        /// <summary>
        /// Starts as Unknown, which getActiveTube never returns, so the first check after setup
        /// always counts as a change.
        /// </summary>
        private Intubation lastActiveIntubation;

        /// <summary>
        /// If more than one boolean flag is true, the device reported depends on the dictionary's
        /// enumeration order.
        /// </summary>
        private Dictionary<Intubation, ParameterDoc> intubations = new Dictionary<Intubation, ParameterDoc>();

        // Specific intubation methods mirrored from server.
        private ParameterDocEventBool endotracheal;
        private ParameterDocEventBool combitube;
        private ParameterDocEventBool LMA;
        private ParameterDocEventBool LMAFastrach;
        /// <summary>
        /// Plain event without a value: getActiveTube skips it, so Extubated is reported only as
        /// the fallback when no flag is true.
        /// </summary>
        private ParameterDocEvent extubated;

        // Also mirrored, indicates which method of intubation is used
        private ParameterDocValue<int> overrideIntubationId;

        // Raised when the active airway device changes
        public EventHandler<IntubationEventArgs> intubationEventHandler;


        private IntubationManager()
        {
            lastActiveIntubation = Intubation.Unknown;
        }

        public static IntubationManager get()
        {
            return instance;
        }

        public void SetupParameters()
        {
            // Clearing lets setup run again without Add throwing on duplicate keys.
            intubations.Clear();

            endotracheal = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Intubate/main", ParameterType.EDIT_SUPERVISOR, SendBehavior.CREATE_EMPTY_EVENT);
            endotracheal.AddValueListener(intubationChanged);
            // Enabled changes also trigger a scan, not just value changes.
            endotracheal.AddEnabledListener(intubationChanged);
            intubations.Add(Intubation.Endotracheal, endotracheal);

            combitube = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Combitube/main", ParameterType.EDIT_SUPERVISOR, SendBehavior.CREATE_EMPTY_EVENT);
            combitube.AddValueListener(intubationChanged);
            combitube.AddEnabledListener(intubationChanged);
            intubations.Add(Intubation.Combitube, combitube);

            LMA = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Laryngeal mask airway/main", ParameterType.EDIT_SUPERVISOR, SendBehavior.CREATE_EMPTY_EVENT);
            LMA.AddValueListener(intubationChanged);
            LMA.AddEnabledListener(intubationChanged);
            intubations.Add(Intubation.LMA, LMA);

            LMAFastrach = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "LMA-Fastrach(TM)/main", ParameterType.EDIT_SUPERVISOR, SendBehavior.CREATE_EMPTY_EVENT);
            LMAFastrach.AddValueListener(intubationChanged);
            LMAFastrach.AddEnabledListener(intubationChanged);
            intubations.Add(Intubation.LMAFastrach, LMAFastrach);

            extubated = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "Remove airway(s)/main", ParameterType.EDIT_SUPERVISOR, SendBehavior.CREATE_EMPTY_EVENT);
            // The event listener is used because this parameter has no value to watch.
            extubated.AddEventListener(intubationChanged);
            extubated.AddEnabledListener(intubationChanged);
            intubations.Add(Intubation.Extubated, extubated);

            // No listeners are attached here; a write made through registerTube shows up only
            // through the mirrored flags above.
            overrideIntubationId = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "SAPS_OverrideIntubationId", ParameterType.EDIT_SUPERVISOR, SendBehavior.CREATE_EMPTY_EVENT);

            lastActiveIntubation = Intubation.Unknown;
            // The reset plus this direct call report the current state once to subscribers
            // attached before setup; the null arguments are ignored.
            intubationChanged(this, null);
        }

        // By calling this method, override Id is updated, which will result in mirrored parameter events being updated.
        public bool registerTube(Intubation intubation)
        {
            // The enum's numeric value is written to the server parameter.
            overrideIntubationId.paramValue = (Int32)intubation;
            return true;
        }

        public Intubation getActiveTube()
        {
            Intubation activeIntubation = Intubation.Extubated;

            foreach (Intubation type in intubations.Keys)
            {
                ParameterDoc paramDoc;

                // The type test skips the extubated event parameter.
                if (intubations.TryGetValue(type, out paramDoc) && paramDoc is ParameterDocEventBool)
                {
                    ParameterDocEventBool parameter = (ParameterDocEventBool)paramDoc;
                    if (parameter.paramValue)
                    {
                        activeIntubation = type;
                        // The first true flag found wins.
                        break;
                    }
                }
            }

            return activeIntubation;
        }


        private void intubationChanged(object sender, EventArgs args)
        {
            Intubation activeIntubation = getActiveTube();
            // Example: LMA becomes true while the last result was Extubated, so the handler gets
            // LMA. A later enabled toggle that leaves LMA true raises nothing.
            if (activeIntubation != lastActiveIntubation && intubationEventHandler != null)
            {
                intubationEventHandler(this, new IntubationEventArgs(activeIntubation));
            }
            // Updated even with no subscriber, so a handler added later hears only later changes.
            lastActiveIntubation = activeIntubation;
        }
    }
}
