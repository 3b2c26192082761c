/*
 * Shows setup pictures for the selected simulator configurations before a session, one
 * configuration at a time. The constructor registers picture lists under keys of the form
 * Id=Value, drops those the user chose to hide earlier, and walks the selected configurations with
 * a stored enumerator. LoadConfig advances to the next configuration that has pictures. Within one
 * configuration InstructionNumber pages through the pictures, and the Next command either loads
 * the next configuration or leaves the step. An event from the session manager saying the client
 * configuration is done ends the step at any point.
 */
using ElteNo;
using Zalrevel.Startup;
using ObsaVex;
using Lleap.Ui.Base.Tools;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Input;
using LleapEventHubHandlerService = Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService;

namespace Zalrevel.Startup
{
    class InstructionsViewModel : InterruptibleTaskViewModel
    {
        /// <summary>
        /// Maps an Id=Value key to its picture paths in display order. It is filled only in the
        /// constructor.
        /// </summary>
        private readonly Dictionary<string, List<string>> _instructionList = new Dictionary<string, List<string>>();
        /// <summary>
        /// Keys whose saved DisableableMessage choice is false. LoadConfig passes over them.
        /// </summary>
        private readonly HashSet<string> _skipList = new HashSet<string>();
        /// <summary>
        /// A struct enumerator kept in a mutable field, so each MoveNext in LoadConfig advances the
        /// stored position; marking the field readonly would make every call work on a copy. The
        /// selected dictionary must not change while the step is in use, or MoveNext throws.
        /// </summary>
        Dictionary<string, string>.Enumerator currentItem;

        public InstructionsViewModel(Dictionary<string, string> selectedConfigs, LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            CanClose = false;
            CanGoBack = false;
            
            // Create all the instructions
            AddInstruction("Zalrevel.Response.Config.FetalPosition=OCCIPUT_ANTERIOR", "/ElteNo;component/Startup/Resources/SimMom_setup_oa.png");
            AddInstruction("Zalrevel.Response.Config.FetalPosition=OCCIPUT_POSTERIOR", "/ElteNo;component/Startup/Resources/SimMom_setup_op.png");
            AddInstruction("Zalrevel.Response.Config.FetalPresentation=BREECH", "/ElteNo;component/Startup/Resources/SimMom_setup_breech.png");
            AddInstruction("Zalrevel.Response.Config.FetalPresentation=LEGACY_SHOULDER_DYSTOCIA", "/ElteNo;component/Startup/Resources/SimMom_setup_sd1.png", "/ElteNo;component/Startup/Resources/SimMom_setup_sd2.png");
            
            // Create an enumerator and load the first instructions
            currentItem = selectedConfigs.GetEnumerator();
            // Only the first LoadConfig result is kept. IsNeedingInstructions therefore tells
            // whether any selected configuration has pictures to show.
            _isNeedingInstructions = LoadConfig();
            _canSkipThis = true;

            // Continue to the next page as soon as the house is set to done
            SessionManager.get().ClientConfigReadyUpdated += InstructionsViewModel_ClientConfigReadyUpdated;
        }

        /// <summary>
        /// A false value is ignored. True marks the step final and moves on, whatever picture is
        /// showing.
        /// </summary>
        private void InstructionsViewModel_ClientConfigReadyUpdated(bool configDone)
        {
            if (configDone)
            {
                IsFinal = true;
                Next();
            }
        }

        /// <summary>
        /// A second call with the same id replaces the earlier list. Null paths are left out, so
        /// with img1 given the list holds one to three pictures.
        /// </summary>
        private void AddInstruction(string id, string img1, string img2 = null, string img3 = null)
        {
            _instructionList[id] = new List<string>();
            if (img1 != null)
            {
                _instructionList[id].Add(img1);
            }
            if (img2 != null)
            {
                _instructionList[id].Add(img2);
            }
            if (img3 != null)
            {
                _instructionList[id].Add(img3);
            }

            // Check current skip-state
            bool? choice = DisableableMessage.GetChoice(id);
            // A null choice means nothing was saved, and the key stays visible; only an explicit
            // false hides it.
            if ((choice != null) && (choice == false))
            {
                _skipList.Add(id);
            }
        }

        /// <summary>
        /// Resumes from the enumerator's current position, so each call looks only at
        /// configurations after the one last shown. For example, if the selected FetalPosition is
        /// OCCIPUT_POSTERIOR and FetalPresentation is BREECH, and both keys enumerate in that
        /// order, the first call stops at the posterior key, the next at the breech key, and a
        /// third returns false.
        /// </summary>
        private bool LoadConfig()
        {
            while (currentItem.MoveNext())
            {
                string id = currentItem.Current.Key;
                string val = currentItem.Current.Value;
                string key = id + "=" + val;
                if (_instructionList.ContainsKey(key) && (!_skipList.Contains(key)))
                {
                    InstructionCount = _instructionList[key].Count;
                    // InstructionNumber may already be 1, and then its setter raises nothing. That
                    // is why the dependent properties are raised below, once Id and Value point at
                    // the new key.
                    InstructionNumber = 1;
                    Id = id;
                    Value = val;
                    NotifyPropertyChanged(() => ImagePath);
                    NotifyPropertyChanged(() => PreviousInstructionExist);
                    NotifyPropertyChanged(() => NextInstructionExist);
                    NotifyPropertyChanged(() => HasMultipleInstructions);
                    return true;
                }
            }
            return false;
        }

        // Is this page needing instructions from the host site?
        private bool _isNeedingInstructions;
        public bool IsNeedingInstructions
        {
            get
            {
                return _isNeedingInstructions;
            }
        }

        // Banner text
        private string text;
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                if (text != value)
                {
                    text = value;
                    NotifyPropertyChanged(() => Text);
                }
            }
        }

        private string _id;
        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (value != _id)
                {
                    _id = value;
                    NotifyPropertyChanged(() => Id);
                }
            }
        }

        private string _value;
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (value != _value)
                {
                    _value = value;
                    NotifyPropertyChanged(() => Value);
                }
            }
        }

        private int instructionNumber = 1;
        public int InstructionNumber
        {
            get
            {
                return instructionNumber;
            }
            set
            {
                if (instructionNumber != value)
                {
                    instructionNumber = value;
                    NotifyPropertyChanged(() => InstructionNumber);
                    NotifyPropertyChanged(() => PreviousInstructionExist);
                    NotifyPropertyChanged(() => NextInstructionExist);
                    NotifyPropertyChanged(() => ImagePath);
                }
            }
        }

        private int _instructionsCount;

        public int InstructionCount
        {
            get
            {
                return _instructionsCount;
            }
            set
            {
                _instructionsCount = value;
                NotifyPropertyChanged(() => InstructionCount);
            }
        }

        public string ImagePath
        {
            get
            {
                // InstructionNumber is 1-based. For the shoulder dystocia key with two pictures,
                // number 2 gives index 1, the second picture; a missing key or a number above the
                // count gives null.
                var key = Id + "=" + Value;
                // NOTE: To avoid KeyNotFoundExceptions, the instruction key sent to this method MUST have at least a key set with one string value:
                // e.g. 'Zalrevel.Response.Config.FetalPosition=OCCIPUT_ANTERIOR' must have a corresponding
                // instruction with at least one image added to the '_instructionList' (in the constructor above)
                return _instructionList.ContainsKey(key) && InstructionNumber <= InstructionCount ? _instructionList[key][InstructionNumber - 1] : null;
            }
        }

        private bool _skipThis;

        public bool SkipThis
        {
            get
            {
                return _skipThis;
            }
            set
            {
                _skipThis = value;
                NotifyPropertyChanged(() => SkipThis);
            }
        }

        private bool _canSkipThis;

        public bool CanSkipThis
        {
            get
            {
                return _canSkipThis;
            }
            set
            {
                _canSkipThis = value;
                NotifyPropertyChanged(() => CanSkipThis);
            }
        }

        public override void Start(CancellationToken cancellationToken)
        {
            // Ready at once; the step then waits on the user's commands or on the
            // configuration-done event.
            IsReadyForNext = true;
        }

        /// <summary>
        /// The configuration-done handler is removed only on a forced stop; other stop reasons
        /// leave it attached.
        /// </summary>
        public override void Stop(StopMethod reason)
        {
            base.Stop(reason);

            // Make sure to remove handler in original class after done here
            if (reason == StopMethod.Forced)
            {
                SessionManager.get().ClientConfigReadyUpdated -= InstructionsViewModel_ClientConfigReadyUpdated;
            }
        }

        private void PerformBack()
        {
            Back();
        }
        public ICommand BackCommand
        {
            get
            {
                return
                    new RelayCommand(o =>
                    {
                        PerformBack();
                    });
            }
        }

        /// <summary>
        /// A ticked skip box stores false for the current key, which AddInstruction reads the next
        /// time the step is built, so the key is hidden. The box is cleared for the next
        /// configuration, and Next is called only when LoadConfig finds no further configuration.
        /// </summary>
        private void PerformNext()
        {
            // If the skip checkbox is checked, register it
            if(SkipThis)
            {
                DisableableMessage.SaveChoice(_id + "=" + _value, false);
            }
            SkipThis = false;

            // Try to load next pre-session instruction
            if (LoadConfig())
            {
                return;
            }
            Next();
        }
        public ICommand NextCommand
        {
            get
            {
                return
                    new RelayCommand(o =>
                    {
                        PerformNext();
                    });
            }
        }

        /// <summary>
        /// These commands change InstructionNumber by one. PreviousInstructionExist and
        /// NextInstructionExist report whether a step in each direction stays within 1 to
        /// InstructionCount, for example 1 of 2 allows only forward.
        /// </summary>
        private void PerformNextInstruction()
        {
            InstructionNumber = InstructionNumber + 1;
        }
        public ICommand NextInstruction
        {
            get
            {
                return
                    new RelayCommand(o =>
                    {
                        PerformNextInstruction();
                    });
            }
        }

        private void PerformPreviousInstruction()
        {
            InstructionNumber = InstructionNumber - 1;
        }
        public ICommand PreviousInstruction
        {
            get
            {
                return
                    new RelayCommand(o =>
                    {
                        PerformPreviousInstruction();
                    });
            }
        }

        public bool PreviousInstructionExist
        {
            get
            {
                return InstructionNumber > 1;
            }
        }

        public bool NextInstructionExist
        {
            get
            {
                return InstructionNumber < InstructionCount;
            }
        }

        /// <summary>
        /// True for keys with two or more pictures, such as the shoulder dystocia key.
        /// </summary>
        public bool HasMultipleInstructions
        {
            get
            {
                return InstructionCount > 1;
            }
        }
    }
}
