/*
 * Keeps one shared instance that turns server parameter changes into drug-list events and sends
 * drug administration requests through the network client manager. SetupParameters must run first.
 * It creates four server mirror parameters in the CL list and hooks the infusion, nebulizer and
 * dermal update parameters to matching events. It also clears the cached drug list whenever the
 * session parameter reads false. Administration calls build a request or pass their arguments
 * straight to the client manager and keep no state here. The drug list is created lazily and built
 * again on the first access after clearDrugList.
 */
using System;
using NetClientLib;
using NetLicenses;
using NetParamLibCS;
using Zalrevel.ScenarioFileLib.DrugInfo;
using System.ComponentModel;

namespace ElteNo
{
    // Handles everything direct drug related. Moves away form ManikinControlller.

    public sealed class DrugManager
    {
        // Singleton code.
        private static readonly DrugManager instance = new DrugManager();
        /// <summary>
        /// The private constructor and the static readonly field leave get() as the only way to
        /// reach the instance.
        /// </summary>
        private DrugManager(){}
        public static DrugManager @get() { return instance; }

        public const string ParameterListName = "CL";


        DrugList allDrugs_;
        /// <summary>
        /// Builds the list on first read; after clearDrugList sets the field to null, the next read
        /// builds a new list.
        /// </summary>
        public DrugList AllDrugs { get { if (allDrugs_ == null) allDrugs_ = new DrugList(); return allDrugs_; } }

        ParameterDocEvent infusionsUpdatedDoc, nebulizersUpdatedDoc, dermalUpdatedDoc;
      ParameterDocEventBool startNewSessionEvent;

        private NetClientLib.ParameterMaker pm = NetClientLib.ParameterMaker.sGet();

        #region Handle drugs


        // Events for updating the lists of active infusions, nebulizers and dermals.
        public delegate void InfusionEventHandler(object sender, EventArgs ea);
      /// <summary>
      /// Raised by the change handlers on a server update; skipped while no handler is
      /// subscribed.
      /// </summary>
      public event InfusionEventHandler InfusionEvent;

      public delegate void NebulizerEventHandler(object sender, EventArgs ea);
      public event NebulizerEventHandler NebulizerEvent;

      public delegate void DermalEventHandler(object sender, EventArgs ea);
      public event DermalEventHandler DermalEvent;


        public void SetupParameters()
        {
            // Each update parameter is an INT sent on admin change. Only the change notification
            // is used, not its value, to raise the matching event.
            infusionsUpdatedDoc = (ParameterDocEvent)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "SAPS_activeInfusionsUpdated", NetParamLibCS.ParameterType.INT, NetParamLibCS.SendBehavior.ON_CHANGED_ADMIN);
            infusionsUpdatedDoc.AddEventListener(new PropertyChangedEventHandler(infusionChanged));

            nebulizersUpdatedDoc = (ParameterDocEvent)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "SAPS_activeNebulizersUpdated", NetParamLibCS.ParameterType.INT, NetParamLibCS.SendBehavior.ON_CHANGED_ADMIN);
            nebulizersUpdatedDoc.AddEventListener(new PropertyChangedEventHandler(nebulizerChanged));

            dermalUpdatedDoc = (ParameterDocEvent)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "SAPS_activeDermalsUpdated", NetParamLibCS.ParameterType.INT, NetParamLibCS.SendBehavior.ON_CHANGED_ADMIN);
            dermalUpdatedDoc.AddEventListener(new PropertyChangedEventHandler(dermalChanged));

         // The session parameter is read as a boolean through paramValue in OnStartSession.
         startNewSessionEvent = (ParameterDocEventBool)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "Started Simulation", ParameterType.INT, SendBehavior.ON_CHANGED_ADMIN);
         startNewSessionEvent.AddValueListener(new PropertyChangedEventHandler(OnStartSession));

         OnStartSession(null, null); // Call it once manually to get the correct initial state. Document might not be syncronous.
      }

        // Start drug administration
        public static int RFID_NOTAG_TAG_ID = 0xffff; // Kep in sync with sapsNGMc_LogDemons Database_Funcs.c.
        /// <summary>
        /// Copies every argument into one DrugAdministration request and sends it; nothing is
        /// checked or changed on the way.
        /// </summary>
        public void registerDrugAdm(int drugIndexKey, double amount, bool slow, bool usingPump, 
         int temperature, double capTotal, bool activatedByRFID)
        { // Register 0.0 as dose to get a flashing drug in the gui for event that are not parsed into the system.
            NetClientManager ncm = NetClientManager.sGet();
            NetRpcLib.DrugAdministration drugAdmin = new NetRpcLib.DrugAdministration();
            drugAdmin.indexKey = drugIndexKey;
            drugAdmin.adminDose = amount;
            drugAdmin.slow = slow;
            drugAdmin.usingPump = usingPump;
            drugAdmin.temperature = temperature;
            drugAdmin.capTotal = capTotal;
            drugAdmin.activatedByRFID = activatedByRFID;
            ncm.administerDrug(drugAdmin);
      }

        // Change drug administration
        public void changeDrugAdm(int drugIndexKey, double newRate, double newCapTotal, bool putOnHold)
        {
            NetClientManager ncm = NetClientManager.sGet();
            // Forwards the arguments unchanged; endDrugAdm uses the same call with zero rate and
            // zero cap.
            ncm.changeDrugAdministration(drugIndexKey, newRate, newCapTotal, putOnHold);
        }

        // End drug administration
        public void endDrugAdm(int drugIndexKey)
        {
            NetClientManager ncm = NetClientManager.sGet();
            // Rate and cap total are set to zero and hold is cleared first, then the
            // administration is ended, in that order.
            ncm.changeDrugAdministration(drugIndexKey, 0, 0, false);
            ncm.endDrugAdministration(drugIndexKey);
        }

        public void clearDrugList()
        {
            // Dropping the reference makes AllDrugs build a fresh list on its next access.
            allDrugs_ = null;
        }

      /// <summary>
      /// Copying the delegate to a local before the null check keeps a handler removed between the
      /// check and the call from causing a null invocation. The sender passed on is this manager,
      /// not the parameter.
      /// </summary>
      private void infusionChanged(object sender, System.EventArgs args) { InfusionEventHandler h = InfusionEvent; if (h != null) h(this, new EventArgs()); }
      private void nebulizerChanged(object sender, System.EventArgs args) { NebulizerEventHandler h = NebulizerEvent; if (h != null) h(this, new EventArgs()); }
      private void dermalChanged(object sender, System.EventArgs args) { DermalEventHandler h = DermalEvent; if (h != null) h(this, new EventArgs()); }
      private void OnStartSession(object sender, System.EventArgs args)
      {
         // Only a false value clears the list; true leaves it as it is. SetupParameters also calls
         // this with null sender and args, so neither may be read here.
         if (startNewSessionEvent.paramValue == false)
            clearDrugList();
      }

      #endregion
    }

    // Event arguments for drug change events
    public class DrugEventArgs : EventArgs
    {
        /// <summary>
        /// The index key of the changed drug; the public setter lets handlers replace it after
        /// construction.
        /// </summary>
        private int drugIndexKey;

        public DrugEventArgs(int indexKey)
        {
            drugIndexKey = indexKey;
        }

        public int DrugIndexKey
        {
            get
            {
                return drugIndexKey;
            }
            set
            {
                drugIndexKey = value;
            }
        }
    }
}
