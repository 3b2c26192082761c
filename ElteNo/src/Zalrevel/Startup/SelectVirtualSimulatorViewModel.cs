/*
 * A wizard step that offers manikin models as virtual simulators in two columns. The first
 * constructor drops the excluded ManikinNameEnum values and builds both columns from one sorted
 * order: the left column takes the first half, rounded, and the right takes the rest. A model that
 * has a value in the recent list gets it as SortOrder and sorts ahead of the others. Picking an
 * entry saves it as recent, sets VirtualSimulator and calls Next. The second constructor
 * preselects a given model and sets ForceNext.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using ObsaVex;

namespace Zalrevel.Startup
{
    class SelectVirtualSimulatorViewModel : WizardStep
    {
        private VirtualSimulator virtualSimulator;
        private readonly ObservableCollection<VirtualSimulator> virtualSimulatorsLeft = new ObservableCollection<VirtualSimulator>();
        private readonly ObservableCollection<VirtualSimulator> virtualSimulatorsRight = new ObservableCollection<VirtualSimulator>();

        public SelectVirtualSimulatorViewModel(Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService = null)
            : base(lleapEventHubHandlerService)
        {
            HasHeader = false;
            SkipOnBack = true;

            // Every enum value not named in this condition is offered.
            List<ManikinNameEnum> selectableManikins = new List<ManikinNameEnum>();
            foreach (ManikinNameEnum e in Enum.GetValues(typeof(ManikinNameEnum)))
            {
                if (e != ManikinNameEnum.RC_Manikin
                    && e != ManikinNameEnum.Resusci_Anne_SkillReporter
                    && e != ManikinNameEnum.Resusci_Anne_Child_SkillReporter
                    && e != ManikinNameEnum.Resusci_Anne_Baby_SkillReporter
                    && e != ManikinNameEnum.CRiSis
                    && e != ManikinNameEnum.SAM
                    && e != ManikinNameEnum.Airway_trainer
                    && e != ManikinNameEnum.Airway_trainer_v2
                    && e != ManikinNameEnum.Airway_management_trainer
                    && e != ManikinNameEnum.Mama_Anne_Simulator
                    && e != ManikinNameEnum.BabyNewB
                    && e != ManikinNameEnum.Mama_Anne_Simulator_Full
                    && e != ManikinNameEnum.Nasogastric_Intubation_Task_Trainer
                    && e != ManikinNameEnum.Oral_Gastric_Intubation_Task_Trainer
                    && e != ManikinNameEnum.Advanced_Life_Support
                    && e != ManikinNameEnum.SimJunior
                    && e != ManikinNameEnum.SimBaby
                    && e != ManikinNameEnum.SimMan
                    )
                {
                    selectableManikins.Add(e);
                }
            }

            // add manikins to the lists on UI
            int leftMax = (int)Math.Round((double)selectableManikins.Count / 2);
            // Each call builds and sorts the full list on its own and keeps only its half, so both
            // columns share the same order.
            AddVirtualSimulators(ref virtualSimulatorsLeft, ref selectableManikins, leftMax, true);
            AddVirtualSimulators(ref virtualSimulatorsRight, ref selectableManikins, leftMax, false);
        }

        /// <summary>
        /// The model is given (the command line's "manikintype="): it is chosen without asking.
        /// </summary>
        public SelectVirtualSimulatorViewModel(Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService, ManikinNameEnum manikinType)
            : this(lleapEventHubHandlerService)
        {
            // Searches both columns; if the model was filtered out, a new entry is made for it, so
            // a given type is accepted even when it is not offered.
            VirtualSimulator = virtualSimulatorsLeft.Concat(virtualSimulatorsRight).FirstOrDefault(v => v.ManikinType == manikinType)
                ?? new VirtualSimulator(ManikinTypeManager.GetManikinDisplayName(manikinType), manikinType, "", "");
            ForceNext = true;
        }

        public VirtualSimulator VirtualSimulator
        {
            get { return virtualSimulator; }
            // Any change of value, including to null, marks the step ready for Next.
            set
            {
                if (virtualSimulator == value) return;
                virtualSimulator = value;
                IsReadyForNext = true;
                NotifyPropertyChanged(() => VirtualSimulator);
            }
        }

        public ObservableCollection<VirtualSimulator> VirtualSimulatorsLeft
        {
            get { return virtualSimulatorsLeft; }
        }

        public ObservableCollection<VirtualSimulator> VirtualSimulatorsRight
        {
            get { return virtualSimulatorsRight; }
        }

        /// <summary>
        ///     Adds rows of simulators for the current list
        /// </summary>
        private void AddVirtualSimulators(ref ObservableCollection<VirtualSimulator> list, ref List<ManikinNameEnum> selectableManikins, int leftMax, bool FirstHalf)
        {
            list.Clear();

            int added = 0;
            int i = 0;

            var virtualSimulators = new List<VirtualSimulator>();
            var sortOrder = Tools.GetRecent(Tools.RecentType.SelectedVirtualSimulators);
            foreach (ManikinNameEnum e in selectableManikins)
            {
                i++;
                var displayName = ManikinTypeManager.GetManikinDisplayName(e);
                var vs = new VirtualSimulator(displayName, e, "", String.Format(ElteNo.Startup.Resources.StartVirtual1, displayName));
                vs.SelectEvent += SelectEvent;
                int n;
                // The key is the display name, the same value SelectEvent saves through
                // Tools.SaveRecent.
                if (sortOrder.TryGetValue(vs.Name, out n))
                {
                    vs.SortOrder = n;
                }
                virtualSimulators.Add(vs);
            }
            virtualSimulators.Sort();
            foreach (VirtualSimulator vs in virtualSimulators)
            {
                if (FirstHalf)
                {
                    if (list.Count < leftMax)
                    {
                        list.Add(vs);
                        added++;
                    }
                }
                else
                {
                    // added counts every sorted item, kept or not, so the first leftMax items are
                    // passed over here.
                    if (added >= leftMax)
                    {
                        list.Add(vs);
                        added++;
                    }
                    else
                    {
                        added++;
                    }
                }
            }

        }

        /// <summary>
        /// The columns are built only in the constructor, so the saved recent order takes effect
        /// only when a new instance of this step is created.
        /// </summary>
        private void SelectEvent(VirtualSimulator virtualSimulator)
        {
            Tools.SaveRecent(Tools.RecentType.SelectedVirtualSimulators, virtualSimulator.Name);
            VirtualSimulator = virtualSimulator;
            Next();
        }

        /// <summary>
        /// Marks the step ready when it starts, whether or not a simulator has been chosen.
        /// </summary>
        public override void Start(CancellationToken cancellationToken)
        {
            IsReadyForNext = true;
        }

        private void PerformBack()
        {
            Back();
        }

        public ICommand BackCommand
        {
            // A new command is returned on each read; it calls the base Back.
            get { return new RelayCommand(o => PerformBack()); }
        }
    }
}
