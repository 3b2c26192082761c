/*
 * Keeps one shared list of CommonAction objects in step with the probable events the network
 * client reports, and turns a chosen action into a dialog or a server event. SetupParameters has
 * to run first: it fetches the network client, registers two server-mirror event parameters whose
 * listeners both re-run CommonActionsListChanged, then runs that method once. The rebuild names
 * each event, reconciles it with the held list under a lock on that list, rebuilds the category
 * ranking in the shared sorter and raises CommonActionsEvent when entries were added or removed.
 * GetSortedList filters and orders the held list for one category view, and PerformAction
 * dispatches on an action's tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ObsaVex;
using NetClientLib;
using NetCommonLib;
using NetParamLibCS;
using NetRpcLib;
using SapsCommonResources;
using Translator = SapsCommonResources.Translator;

namespace ElteNo
{
    public class CommonActionsManager
    {
        private readonly LleapEventHubHandlerService _lleapEventHubHandlerService;
        private ParameterDocEvent updateProbEvent;
        private ParameterDocEvent newPatientProbEvent;
        /// <summary>
        /// Process-wide instance, created by the first get call that passes a service.
        /// </summary>
        private static CommonActionsManager instance = null;
        /// <summary>
        /// Assigned only in SetupParameters; CommonActionsListChanged dereferences it, so a rebuild
        /// before setup fails with a null reference.
        /// </summary>
        private INetClient ncm;

        /// <summary>
        /// The service argument is needed only on the first call, which creates the instance; later
        /// calls return the same instance and ignore the argument.
        /// </summary>
        public static CommonActionsManager get(LleapEventHubHandlerService lleapEventHubHandlerService = null)
        {
            if (instance == null && lleapEventHubHandlerService == null)
            {
                throw new Exception("You need to provide LleapEventHubHandlerService on first call");
            }

            if (instance == null)
            {
                instance = new CommonActionsManager(lleapEventHubHandlerService);
            }
            return instance;
        }

        private CommonActionsManager(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            _lleapEventHubHandlerService = lleapEventHubHandlerService;
        }

        /// <summary>
        /// Both parameters are created under the list name in ParameterListName. Their listeners
        /// ignore the event payload and re-read the whole list from the client, so either event
        /// leads to the same full rebuild.
        /// </summary>
        public void SetupParameters()
        {
            ParameterMaker pm = ParameterMaker.sGet();

            ncm = NetClientManager.sGet();
            updateProbEvent =
                (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "Updating ProbableEvent",
                    ParameterType.CLIENT_TO_SERVER_BASELINE);
            updateProbEvent.AddEventListener(new PropertyChangedEventHandler(UpdateEventListFromServer));

            newPatientProbEvent =
                (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "NewPatient ProbableEvent",
                    ParameterType.CLIENT_TO_SERVER_BASELINE);
            newPatientProbEvent.AddEventListener(new PropertyChangedEventHandler(NewPatientFromServer));

            // Populates the list right away instead of waiting for the first server event.
            CommonActionsListChanged();
        }

        private void NewPatientFromServer(object sender, EventArgs args)
        {
            CommonActionsListChanged();
        }

        private void UpdateEventListFromServer(object sender, EventArgs args)
        {
            CommonActionsListChanged();
        }

        /// <summary>
        /// Rebuilds the held actions from the client's current probable events: fill in nrDone, set
        /// display names, rank categories, then reconcile by tag and route. Matched actions are
        /// refreshed in place and keep their object identity. Only additions and removals set
        /// contentChanged; a refresh alone raises no event.
        /// </summary>
        public void CommonActionsListChanged()
        {
            bool contentChanged = false;

            List<ProbableEvent> probableEvents = new List<ProbableEvent>();
            List<CommonAction> tmpActionsList = new List<CommonAction>();

            // The events are copied into a local list because matched entries are removed from it
            // later; removing them from the copy does not change the client's collection.
            probableEvents.AddRange(ncm.getProbableEvents());

            // we have to extract the nrDone from the abc event
            foreach (ProbableEvent pnrd in probableEvents)
            {
                // An event in the 123 or user category takes nrDone from an ABC-category event
                // with the same tag and route. Example: an ABC event with tag X, route R and
                // nrDone 3 gives a 123 event with tag X and route R an nrDone of 3. If several ABC
                // events match, the last one in the list wins.
                if (pnrd.one23Category != "" || pnrd.userCategory != "")
                {
                    foreach (ProbableEvent pabc in probableEvents)
                    {
                        if (pabc.abcCategory != "" && pnrd.tag == pabc.tag && pnrd.route == pabc.route)
                        {
                            pnrd.nrDone = pabc.nrDone;
                        }
                    }
                }
            }

            // Events with a route are named from the drug looked up by tag: route "AR" gives the
            // drug's translated name, and any other route gives the first matching concentration's
            // display name (or the drug name if no concentration matches) followed by ", " and the
            // translated route name. If the drug is not found, the name stays as it is. Events
            // without a route only have their existing name translated.
            foreach (ProbableEvent pe in probableEvents)
            {
                if (pe.route != "")
                {
                    string tag = pe.route;
                    Drug drug = DrugManager.get().AllDrugs.getDrugFromDrugEnumString(pe.tag);
                    if (drug != null)
                    {
                        string eventName = "";
                        // The local named tag holds the route here, not the event's tag.
                        if (tag == "AR")
                        {
                            eventName = drug.getTranslatedName();
                        }
                        else
                        {
                            AdminType routeAdminType = DrugManager.get().AllDrugs.enumStringToRoute(pe.route);
                            Concentration conc = null;
                            // The first concentration with the requested route wins; later ones
                            // are ignored.
                            foreach (Concentration concn in drug.getConcentrations())
                            {
                                if (concn.getRoute() == routeAdminType)
                                {
                                    conc = concn;
                                    break;
                                }
                            }

                            if (conc == null)
                            {
                                eventName = drug.getTranslatedName();
                            }
                            else
                            {
                                eventName = conc.getTranslatedDisplayName();
                            }

                            eventName = eventName + ", " + DrugManager.get().AllDrugs.getTranslatedRouteName(routeAdminType);
                        }
                        pe.eventName = eventName;
                    }
                }
                else
                {
                    pe.eventName = Translator.gettextTranslate(pe.eventName, false);
                }
            }

            // An empty server list clears everything and returns early, raising CommonActionsEvent
            // only if actions were present before.
            if(probableEvents.Count == 0)
            {
                // allActions doubles as the lock object, shared with the reconciliation below and
                // with GetSortedList.
                lock (allActions)
                {
                    contentChanged = allActions.Count > 0;
                    allActions.Clear();
                }
                if (contentChanged && CommonActionsEvent != null)
                {
                    CommonActionsEvent(this, new CommonActionsEventArgs());
                }
                return;
            }

            // Every distinct prefixed category string gets the next integer, in the order it is
            // first seen, with the three kinds interleaved per event. Example: event A (ABC "Air",
            // 123 "", user "") then event B (ABC "Air", 123 "One", user "") gives ABC:Air=0,
            // 123:=1, User:=2, 123:One=3. Because of the prefix, an empty category still produces
            // a key such as "123:".
            int categoryorderid = 0;
            Dictionary<string, int> categorySortOrder = new Dictionary<string, int>();
            foreach (ProbableEvent pe in probableEvents)
            {
                string categorystring = "ABC:" + pe.abcCategory;
                if (categorystring != "" && !categorySortOrder.ContainsKey(categorystring))
                {
                    categorySortOrder.Add(categorystring, categoryorderid);
                    ++categoryorderid;
                }

                categorystring = "123:" + pe.one23Category;
                if (categorystring != "" && !categorySortOrder.ContainsKey(categorystring))
                {
                    categorySortOrder.Add(categorystring, categoryorderid);
                    ++categoryorderid;
                }

                categorystring = "User:" + pe.userCategory;
                if (categorystring != "" && !categorySortOrder.ContainsKey(categorystring))
                {
                    categorySortOrder.Add(categorystring, categoryorderid);
                    ++categoryorderid;
                }
            }

            // The sorter keeps a reference to this new dictionary, which replaces the ranking from
            // the previous rebuild.
            sorter.SetSorting(categorySortOrder);

            lock (allActions)
            {
                // Each held action is matched by tag and route. Unmatched ones are collected for
                // removal, and matched ones are refreshed and removed from the local event list so
                // they are not added again below.
                foreach (CommonAction action in allActions)
                {
                    ProbableEvent tmpAction = GetActionFromNameAndRoute(probableEvents, action.tag, action.route);
                    if (tmpAction == null)
                    {
                        tmpActionsList.Add(action);
                        contentChanged = true;
                        continue;
                    }

                    RefreshAction(action, tmpAction);
                    RemoveEvent(probableEvents, tmpAction);
                }

                // Removal runs after the loop because changing allActions while it is being
                // enumerated with foreach throws InvalidOperationException.
                foreach (CommonAction action in tmpActionsList)
                {
                    RemoveAction(allActions, action);
                }

                // do what remains a new actions awaiting addition.
                foreach (ProbableEvent action in probableEvents)
                {
                    AddAction(action);
                    contentChanged = true;
                }
            }

            // The event is raised outside the lock, so listeners can call GetSortedList without
            // nesting locks.
            if (contentChanged)
            {
                if (CommonActionsEvent != null)
                {
                    CommonActionsEvent(this, new CommonActionsEventArgs());
                }
            }
        }

        /// <summary>
        /// Called only from inside the lock on allActions in CommonActionsListChanged.
        /// </summary>
        private void AddAction(ProbableEvent newAction)
        {
            CommonAction action = new CommonAction(newAction);

            allActions.Add(action);
        }

        private void RefreshAction(CommonAction action, ProbableEvent tmpAction)
        {
            action.Refresh(tmpAction);
        }

        /// <summary>
        /// List.Remove drops the first element equal to the given action, and does nothing if there
        /// is none.
        /// </summary>
        private void RemoveAction(List<CommonAction> actionList, CommonAction action)
        {
            actionList.Remove(action);
        }

        private void RemoveEvent(List<ProbableEvent> actionList, ProbableEvent action)
        {
            actionList.Remove(action);
        }

        // =========== private area ================
        private ProbableEvent GetActionFromNameAndRoute(List<ProbableEvent> actions, string name, string route)
        {
            foreach (ProbableEvent action in actions)
            {
                if (action.tag == name && action.route == route)
                {
                    return action;
                }
            }

            return null;
        }

        /// <summary>
        /// Holds the actions across rebuilds; every read and write in this class happens under a
        /// lock on this list.
        /// </summary>
        private List<CommonAction> allActions = new List<CommonAction>();
        /// <summary>
        /// A single comparer is shared by all callers. GetSortedList changes its category prefix on
        /// each call, so its ordering depends on the last view requested.
        /// </summary>
        public SortByCategorySelection sorter = new SortByCategorySelection();

        /// <summary>
        /// Orders actions first by the rank of their selected category, then by category text, then
        /// by their per-category sortOrder.
        /// </summary>
        public class SortByCategorySelection : IComparer<CommonAction>
        {
            private Dictionary<string, int> categorySortOrder = new Dictionary<string, int>();
            /// <summary>
            /// Prepended to the category name before lookup. GetSortedList sets it to "ABC:",
            /// "123:" or "User:" so that it matches the keys built in CommonActionsListChanged.
            /// </summary>
            private string selectionString = "ABC";

            public SortByCategorySelection()
            {
            }

            public void SetSorting(Dictionary<string, int> aSortOrder)
            {
                categorySortOrder = aSortOrder;
            }

            public void SetCategorySelection(string aSelection)
            {
                selectionString = aSelection;
            }

            /// <summary>
            /// Looks up the prefixed category. Example: with the prefix "ABC:" and the category
            /// "Air", the key is "ABC:Air", which returns its rank, for instance 0. A category with
            /// no key ranks as 99, after every ranked category up to 98.
            /// </summary>
            private int SortOrder(string str)
            {
                str = selectionString + str;
                if (categorySortOrder.ContainsKey(str))
                {
                    return categorySortOrder[str];
                }
                return 99;
            }

            /// <summary>
            /// Example: two actions in the same category with equal rank compare by sortOrder, so 2
            /// against 5 returns -1. string.Compare with two arguments is culture-sensitive, so the
            /// tie-break between different category names depends on the current culture.
            /// </summary>
            public int Compare(CommonAction x, CommonAction y)
            {
                if (SortOrder(x.selectedCategory) > SortOrder(y.selectedCategory))
                {
                    return 1;
                }
                if (SortOrder(x.selectedCategory) < SortOrder(y.selectedCategory))
                {
                    return -1;
                }

                int returnValue = string.Compare(x.selectedCategory, y.selectedCategory);
                if (returnValue != 0)
                {
                    return returnValue;
                }

                if (x.sortOrder > y.sortOrder)
                {
                    return 1;
                }
                if (x.sortOrder < y.sortOrder)
                {
                    return -1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Five fixed tags open their own dialogs. Any other tag with a route opens the drug dialog
        /// with a concentration preselected, and a tag without a route is sent to the server as an
        /// event with that tag as its id.
        /// </summary>
        public void PerformAction(CommonAction action)
        {
            string tag = action.tag;

            switch (tag)
            {
                case "OpenIntubationDialog":     // special case
                    // The tube is registered only when the dialog closes with OK, so Cancel leaves
                    // the current tube in place.
                    IntubationDialog intubationDialog = new IntubationDialog(IntubationManager.get().getActiveTube(), _lleapEventHubHandlerService);
                    if (intubationDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        IntubationManager.get().registerTube(intubationDialog.getIntubation());
                    }
                    break;

                case "StopLowerBleeding":       // special case
                    StopBleedingDialog sbld = new StopBleedingDialog(_lleapEventHubHandlerService);
                    sbld.setupParameters(null, null);
                    sbld.setLocation(StopBleedingDialog.BleedingLocation.LOWER);
                    sbld.ShowDialog();
                    break;

                case "StopUpperBleeding":       // special case
                    StopBleedingDialog sbud = new StopBleedingDialog(_lleapEventHubHandlerService);
                    sbud.setupParameters(null, null);
                    sbud.setLocation(StopBleedingDialog.BleedingLocation.UPPER);
                    sbud.ShowDialog();
                    break;

                case "OpenOxygenDialog":     // special case
                    OxygenTherapyComposite otc = VentilationAndOxygenTherapyManager.get().getActiveOxygenTherapyComposite();
                    VentilationAndOxygenTherapyDialog visc = new VentilationAndOxygenTherapyDialog(otc.MaskType, (int)otc.Flow, _lleapEventHubHandlerService);
                    // The new oxygen therapy is registered only on OK, built from the dialog's
                    // therapy and flow.
                    if (visc.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        VentilationAndOxygenTherapyManager.get().registerOxygenTherapyComposite(new OxygenTherapyComposite(visc.getOxygenTherapy(), visc.getFlow()));
                    }
                    break;

                case "OpenDrugsDialog":     // special case
                    RegisterDrugDialog drugDialog = new RegisterDrugDialog(DrugManager.get().AllDrugs, _lleapEventHubHandlerService);
                    drugDialog.ShowDialog();
                    break;

                default:
                    // The preselected index comes from the first concentration whose route matches
                    // (only when the route is not "AR"). Otherwise, or if none matches, it comes
                    // from the last concentration whose route picture equals the drug's default,
                    // since that loop does not break. If neither is found, the dialog receives -1.
                    if (action.route != "")
                    {
                        int defaultindex = -1;
                        string drugname = action.tag;
                        string route = action.route;
                        Drug drug = DrugManager.get().AllDrugs.getDrugFromDrugEnumString(drugname);
                        // An unknown drug ends the action without showing any dialog.
                        if (drug == null)
                        {
                            break;
                        }
                        ArrayList concList = drug.getConcentrations();

                        if (route != "AR")  // it is a concentration
                        {
                            AdminType adminType = DrugManager.get().AllDrugs.enumStringToRoute(route);
                            foreach (Concentration conc in concList)
                            {
                                if (conc.getRoute() == adminType)
                                {
                                    defaultindex = conc.getIndexKey();
                                    break;
                                }
                            }
                        }

                        if (defaultindex == -1)  // not found an IndexKey yet
                        {
                            foreach (Concentration conc in concList)
                            {
                                if (conc.getRoutePicture() == drug.getDefaultRoutePicture())
                                {
                                    defaultindex = conc.getIndexKey();
                                }
                            }
                        }

                        RegisterDrugDialog drugConcDialog = new RegisterDrugDialog(DrugManager.get().AllDrugs, defaultindex, _lleapEventHubHandlerService);
                        drugConcDialog.ShowDialog();
                    }
                    else
                    {

                        // Actions without a route are not handled locally; the tag is sent through
                        // the network client as the event id.
                        NetRpcLib.EventValue eventValue = new NetRpcLib.EventValue();
                        eventValue.eventId = tag;
                        NetClientManager.sGet().eventOccurred(eventValue);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns a new list holding the shared action objects that have a category of the
        /// requested kind. It writes sortOrder and selectedCategory on those objects, so they
        /// reflect the most recent view. For any other selection value nothing is added and the
        /// result is empty.
        /// </summary>
        public List<CommonAction> GetSortedList(CommonActionsList.CategorySelection categorySelection)
        {
            List<CommonAction> sortedList = new List<CommonAction>();

            lock (allActions)
            {
                foreach (CommonAction action in allActions)
                {
                    switch (categorySelection)
                    {
                        case CommonActionsList.CategorySelection.ABC:
                            if (action.abcCategory != String.Empty)
                            {
                                action.sortOrder = action.abcOrderId;
                                action.selectedCategory = action.abcCategory;
                                sortedList.Add(action);
                            }
                            break;

                        case CommonActionsList.CategorySelection.ONE23:
                            if (action.one23Category != String.Empty)
                            {
                                action.sortOrder = action.one23OrderId;
                                action.selectedCategory = action.one23Category;
                                sortedList.Add(action);
                            }
                            break;

                        case CommonActionsList.CategorySelection.CUSTOM:
                            if (action.userCategory != String.Empty)
                            {
                                action.sortOrder = action.userOrderId;
                                action.selectedCategory = action.userCategory;
                                sortedList.Add(action);
                            }
                            break;

                        default:
                            action.selectedCategory = "";
                            action.sortOrder = 0;
                            break;
                    }
                }
            }

            // These prefixes must match the ones used when the rank keys are built in
            // CommonActionsListChanged, or every lookup falls back to rank 99.
            switch (categorySelection) // Set selection criteria for sorting
            {
                case CommonActionsList.CategorySelection.ABC:
                    sorter.SetCategorySelection("ABC:");
                    break;
                case CommonActionsList.CategorySelection.ONE23:
                    sorter.SetCategorySelection("123:");
                    break;
                case CommonActionsList.CategorySelection.CUSTOM:
                    sorter.SetCategorySelection("User:");
                    break;
            }

            // Sorting runs outside the lock on a new list, but the objects it holds are the same
            // ones a later rebuild refreshes.
            sortedList.Sort(sorter);
            return sortedList;
        }

        public delegate void CommonActionsChangeDelegate(object sender, CommonActionsEventArgs e);

        /// <summary>
        /// Carries no data, so a listener has to call GetSortedList to see the new contents.
        /// </summary>
        public event CommonActionsChangeDelegate CommonActionsEvent;

        public class CommonActionsEventArgs : EventArgs
        {
            public CommonActionsEventArgs() { }
        }

        public delegate void CommonActionsPerformDelegate(object sender, CommonActionsPerformEventArgs e);

        public class CommonActionsPerformEventArgs : EventArgs
        {
            /// <summary>
            /// The action this event refers to, set once by the constructor.
            /// </summary>
            public CommonAction theEvent;

            public CommonActionsPerformEventArgs(CommonAction aEvent)
            {
                theEvent = aEvent;
            }
        }

        /// <summary>
        /// Computed once for the process from the key "CL"; MediaTransferManager derives its list
        /// name from the same key.
        /// </summary>
        private static String ParameterListName = SessionManager.GetApplicationParameterListName("CL");
    }
}
