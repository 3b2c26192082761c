using System;
using System.Collections.Generic;
using NetClientLib;
using NetParamLibCS;
using SapsCommonResources;
using System.ComponentModel;

namespace ObsaVex
{
    /// <summary>
    /// Manages intubations by keeping track of registered intubations.
    /// Keeps parameters updated in case server changes them, and provides
    /// functionality to easily request intubation changes and getting the
    /// currently active tube back.
    /// </summary>
    public sealed class IntubationManager
    {
        /// <summary>
        /// Created once when the type is initialised. Every caller shares this tube state and the
        /// one handler field.
        /// </summary>
        private static readonly IntubationManager instance = new IntubationManager();
        private ParameterMaker pm = ParameterMaker.sGet();
        private Intubation lastActiveIntubation;
        /// <summary>
        /// Maps each tracked tube to its server parameter. It is filled only by SetupParameters.
        /// </summary>
        private Dictionary<Intubation, ParameterDoc> intubations = new Dictionary<Intubation, ParameterDoc>();
        
        private ParameterDocEventBool endotracheal, combitube, LMA, LMAFastrach;
        private ParameterDocValue<int> overrideIntubationId;
        private ParameterDocEvent extubated;

        // Parameter list name constant         
        public const String ParameterListName = "CL";

        /// <summary>
        /// Intubation changed event handler delegate.
        /// </summary>
        public EventHandler<IntubationEventArgs> intubationEventHandler;

        /// <summary>
        /// Private so that get() is the only way to reach the manager.
        /// </summary>
        private IntubationManager()
        {
            lastActiveIntubation = Intubation.Unknown;
        }

        /// <summary>
        /// Get the singleton instance of the Intubation Manager
        /// </summary>
        /// <returns>Singleton instance</returns>
        public static IntubationManager get()
        {
            return instance;
        }

        /// <summary>
        /// Setup all parameters and event listeners
        /// </summary>
        public void SetupParameters()
        {
            // Cleared first because Dictionary.Add throws on a duplicate key, so calling
            // SetupParameters again would otherwise fail.
            intubations.Clear();

            // Endotracheal intubation
            endotracheal = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Intubate/main", ParameterType.Event, SendBehavior.SendImmediately);
            // Value and enabled changes both recompute the active tube, so either kind of server
            // update can raise the change event.
            endotracheal.AddValueListener(new PropertyChangedEventHandler(intubationChanged));
            endotracheal.AddEnabledListener(new PropertyChangedEventHandler(intubationChanged));
            intubations.Add(Intubation.Endotracheal, endotracheal);

            combitube = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Combitube/main", ParameterType.Event, SendBehavior.SendImmediately);
            combitube.AddValueListener(new PropertyChangedEventHandler(intubationChanged));
            combitube.AddEnabledListener(new PropertyChangedEventHandler(intubationChanged));
            intubations.Add(Intubation.Combitube, combitube);

            LMA = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Laryngeal mask airway/main", ParameterType.Event, SendBehavior.SendImmediately);
            LMA.AddValueListener(new PropertyChangedEventHandler(intubationChanged));
            LMA.AddEnabledListener(new PropertyChangedEventHandler(intubationChanged));
            intubations.Add(Intubation.LMA, LMA);
        
            LMAFastrach = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "LMA-Fastrach(TM)/main", ParameterType.Event, SendBehavior.SendImmediately);
            LMAFastrach.AddValueListener(new PropertyChangedEventHandler(intubationChanged));
            LMAFastrach.AddEnabledListener(new PropertyChangedEventHandler(intubationChanged));
            intubations.Add(Intubation.LMAFastrach, LMAFastrach);

            extubated = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "Remove airway(s)/main", ParameterType.Event, SendBehavior.SendImmediately);
            extubated.AddEventListener(new PropertyChangedEventHandler(intubationChanged));
            extubated.AddEnabledListener(new PropertyChangedEventHandler(intubationChanged));
            // Extubated is a ParameterDocEvent, not a ParameterDocEventBool, so getActiveTube
            // never picks it as a key. It is reached only as the default.
            intubations.Add(Intubation.Extubated, extubated);

            overrideIntubationId = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "SAPS_OverrideIntubationId", ParameterType.Event, SendBehavior.SendImmediately);

            // getActiveTube never returns Unknown, so resetting here makes the next call always
            // notify a registered handler of the current tube.
            lastActiveIntubation = Intubation.Unknown;
            intubationChanged(this, null);
        }

        /// <summary>
        /// Register that a certain tube was requested to be attached. Note
        /// that this tube may not actually be active since multiple tubes
        /// can be inserted into the patient at the same time. To deregister
        /// all tubes, use Intubation.Extubated
        /// </summary>
        /// <param name="intubation">Tube requested to be inserted</param>
        /// <returns>True if OK, false if problems occurred</returns>
        public bool registerTube(Intubation intubation)
        {
            // Sends the enum's integer value straight to the server. It needs SetupParameters to
            // have run first, or the field is null and this throws. The result is always true.
            overrideIntubationId.paramValue = (int)intubation;
            return true;
        }

        /// <summary>
        /// Get the currently active tube, which is the one connected to the
        /// environments ventilation model. If no tube is connected, the 
        /// enum Intubation.Extubated is returned.
        /// </summary>
        /// <returns>The currently active tube</returns>
        public Intubation getActiveTube()
        {
            Intubation ret = Intubation.Extubated;
            // Returns the first tube found whose flag is set. If several are set, the order of the
            // dictionary's enumeration decides which one wins.
            foreach (Intubation key in intubations.Keys)
            {
                ParameterDoc param;
                if (intubations.TryGetValue(key, out param))
                {
                    if (param is ParameterDocEventBool)
                    {
                        if (((ParameterDocEventBool)param).paramValue == true)
                        {
                            ret = key;
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        private void intubationChanged(object sender, EventArgs args)
        {
            // args is null when called from SetupParameters, so it must not be read here.
            Intubation newTube = getActiveTube();

            // If changed, notify listener our owners
            if (newTube != lastActiveIntubation)
                if (intubationEventHandler != null)
                    intubationEventHandler.Invoke(this, new IntubationEventArgs(newTube));
    
            // Stored even when no handler is attached, so a handler added later is told only about
            // later changes.
            lastActiveIntubation = newTube;
        }

        /// <summary>
        /// Helper function to provide a localized human string for a given tube. 
        /// This text is NOT the same as the parameter name.
        /// </summary>
        /// <param name="tube">Tube to check</param>
        /// <returns>Human readable string for the tube</returns>
        public static String getTubeText(Intubation tube)
        {
            // Tubes without a case, including Extubated and Unknown, get the untranslated fallback
            // text.
            switch (tube)
            {
                case Intubation.Combitube:
                    return SapsCommonResources.Translator.gettextTranslate("TubeCombitubeLabel", false);
                case Intubation.Endotracheal:
                    return SapsCommonResources.Translator.gettextTranslate("TubeEndotrachealLabel", false);
                case Intubation.LMA:
                    return SapsCommonResources.Translator.gettextTranslate("TubeLMALabel", false);
                case Intubation.LMAFastrach:
                    return SapsCommonResources.Translator.gettextTranslate("TubeLMAFastrachLabel", false);
                case Intubation.Nasopharyngeal:
                    return SapsCommonResources.Translator.gettextTranslate("TubeNasopharyngealLabel", false);
                case Intubation.Oropharyngeal:
                    return SapsCommonResources.Translator.gettextTranslate("TubeOropharyngealLabel", false);
                case Intubation.SurgicalCrico:
                    return SapsCommonResources.Translator.gettextTranslate("TubeSurgicalCricoLabel", false);
                case Intubation.NeedleCrico:
                    return SapsCommonResources.Translator.gettextTranslate("TubeNeedleCricoLabel", false);
                case Intubation.Orogastric:
                    return SapsCommonResources.Translator.gettextTranslate("TubeOrogastricLabel", false);
                case Intubation.Nasogastric:
                    return SapsCommonResources.Translator.gettextTranslate("TubeNasogastricLabel", false);
            }
            
            return "Unknown intubation";
        }
    }

    /// <summary>
    /// The event arguments attached to all Intubation Changed events
    /// </summary>
    public class IntubationEventArgs : EventArgs
    {

        private Intubation intubationType;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="intubation">The new intubation type</param>
        public IntubationEventArgs(Intubation intubation)
        {
            intubationType = intubation;
        }

        /// <summary>
        /// Get/Set the new intubation
        /// </summary>
        public Intubation IntubationType { get { return intubationType; } set { intubationType = value; } }
    }
}
