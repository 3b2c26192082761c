/*
 * Wizard step that lets the user make library selections and choose a history length, then starts
 * generation by writing a scaled value to a server-mirrored parameter and marking the client
 * configuration ready. The constructor makes the library hold its selections until ApplySelections
 * is called, creates the parameter, and subscribes to the session's config-ready event, so any
 * later config-ready signal also ends the wizard through Next. The Generate command applies the
 * selections, sets the parameter and advances. The Skip command advances without touching either.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Input;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ElteNoPublic.Tools;
using Zalrevel.Startup;
using ObsaVex;
using ElteNoWPF;
using NetClientLib;
using NetParamLibCS;
using CtgGUI.Ctg;

namespace Zalrevel.Startup
{
    internal class GenerateHistoryViewModel : WizardStep
    {
        /// <summary>
        /// Resolved once from the session manager when the class is first used, so every instance
        /// writes to the same parameter list.
        /// </summary>
        private static string ParameterListName = SessionManager.GetApplicationParameterListName("CL");
        private List<ConfigurationResponseViewModel> configResponses = new List<ConfigurationResponseViewModel>();
        private CtgLibraryViewModel library = new CtgLibraryViewModel();
        
        private int _historyLength = 10;

        private ParameterDocValue<int> _fastforward;

        public GenerateHistoryViewModel(LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            CanClose = false;
            SkipOnBack = true;

            // With ApplyDirectly off, library choices wait until PerformGenerate calls
            // ApplySelections, and Skip leaves them unapplied.
            library.ApplyDirectly = false;
            library.SetupParameters();

            SetupParameters();

            SessionManager.get().ClientConfigReadyUpdated += GenerateHistoryViewModel_ClientConfigReadyUpdated;
        }

        private void GenerateHistoryViewModel_ClientConfigReadyUpdated(bool configDone)
        {
            if (configDone)
            {
                IsFinal = true;
                Next();
            }
        }

        /// <summary>
        /// If creating the parameter throws, the failure is passed on to the caller rather than
        /// leaving _fastforward null for PerformGenerate.
        /// </summary>
        public void SetupParameters()
        {
            ParameterMaker pm = ParameterMaker.sGet();
            _fastforward = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "Fast Forward", ParameterType.Number, SendBehavior.RemoveQueueSend);
        }

        public CtgLibraryViewModel Library => library;

        public int HistoryLength
        {
            get {return _historyLength;}
            set
            {
                if (_historyLength == value)
                {
                    return;
                }
                _historyLength = value;
                NotifyPropertyChanged(() => HistoryLength);
            }
        }

        public override void Start(CancellationToken cancellationToken)
        {
            IsReadyForNext = true;
        }

        private void PerformGenerate()
        {
            SessionManager.get().IsGeneratingEFM = true;
            Library.ApplySelections();

            // The history length is multiplied by 60 before it is sent, so the default of 10 gives
            // 600.
            _fastforward.paramValue = _historyLength*60;

            // The parameter is set before the session is marked ready, so the value is already
            // assigned when config readiness is signalled.
            IsFinal = true;
            SessionManager.get().SetConfigReady();
            Next();
        }

        public ICommand GenerateCommand
        {
            get
            {
                // A new RelayCommand is built on every read of this property.
                return new RelayCommand(o => PerformGenerate());
            }
        }

        private void PerformSkip()
        {
            Next();
        }

        public ICommand SkipCommand
        {
            get
            {
                return new RelayCommand(o => PerformSkip());
            }
        }
    }
}
