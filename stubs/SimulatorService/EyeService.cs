// Stands in for SimulatorService.EyeService (outside library): the manikin's eyes (pupil sizes,
// linked pupils, eyelids, blinking, light response, examinations). State is kept by
// SimulatorState (in memory, see there); every instance gets the change events.
using System;
using SimulatorApi;
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace SimulatorService
{
    public class EyeService
    {
        public enum Eye { LeftEye, RightEye }

        /// <summary>In the order of the pupil-size lists: the value is the list index.</summary>
        public enum PupilSize { Small, Medium, Big }

        public enum BlinkingFrequency
        {
            OneScreenBlinkPerFiveSeconds,
            OneScreenBlinkPerMinute,
            OneScreenBlinkPerSecond,
            ThreeScreenBlinksEveryOneSeconds,
            FiveScreenBlinksEvery10Seconds,
            FastEyeBlinking,
            SlowEyeBlinking,
            FiveScreenBlinksEveryFiveSeconds
        }

        public enum BlinkSignal { None, OpenAndClosing, LeftEye, RightEye }

        private const string PupilLeftKey = "ZalrevelResponseEyesPupilSizeLeft";
        private const string PupilRightKey = "ZalrevelResponseEyesPupilSizeRight";
        private const string LinkedKey = "EyesPupilsLinked";
        private const string LidKey = "ZalrevelResponseEyesEyelidStatus";
        private const string BlinkRateKey = "ZalrevelResponseEyesBlinkRate";
        private const string LightKey = "ZalrevelResponseEyesLightSensitivity";
        private const string BlinkKey = "EyesBlink";

        private bool initialized;

        public EyeService(ISimulatorParameters parameters)
        {
        }

        // Examinations and the eyes' shut-down are reported by the manikin; with no manikin here
        // these three never fire after TriggerEventsWithInitialState.
        public event Action<Eye> ExaminationStarted;
        public event Action ExamimationStopped;
        public event Action<bool> ShutdownChanged;
        public event Action<BlinkingFrequency> BlinkingFrequencyChanged;
        public event Action PupilsLinked;
        public event Action PupilsUnlinked;
        public event Action<BlinkSignal> Blinked;
        public event Action<EyeLightSensitivityEnum> LightSensivityChanged;
        public event Action<EyelidStatusEnum> LidStatusChanged;
        public event Action<Eye, PupilSize> PupilSizeChanged;

        public bool LinkedPupils => SimulatorState.Get(LinkedKey, false);
        /// <summary>
        /// Always false in this stub, where the manikin would report the shut-down, so
        /// ShutdownChanged from TriggerEventsWithInitialState only ever carries false.
        /// </summary>
        public bool ShutDown => false;
        public EyelidStatusEnum LidStatus => SimulatorState.Get(LidKey, default(EyelidStatusEnum));
        public string EyelidStatus => EyelidStatusEnumToString(LidStatus);
        public bool SupportsEyelidStatus => SimulatorState.Has(LidKey);
        public BlinkSignal LatestBlinkSignal { get; private set; }

        /// <summary>The pupil size for an index of the pupil-size lists.</summary>
        public static PupilSize PupilSizeToOverride(int index)
        {
            return Enum.IsDefined(typeof(PupilSize), index) ? (PupilSize)index : PupilSize.Medium;
        }

        public void Initialize()
        {
            if (!initialized)
            {
                initialized = true;
                SimulatorState.Changed += OnChanged;
            }
        }

        public void Reset()
        {
            LatestBlinkSignal = BlinkSignal.None;
            SimulatorState.Set(LinkedKey, false);
            SimulatorState.Set(PupilLeftKey, PupilSize.Medium);
            SimulatorState.Set(PupilRightKey, PupilSize.Medium);
        }

        public void SetPupilSize(Eye eye, PupilSize size)
        {
            if (LinkedPupils)
            {
                SimulatorState.Set(PupilLeftKey, size);
                SimulatorState.Set(PupilRightKey, size);
            }
            else
            {
                SimulatorState.Set(eye == Eye.LeftEye ? PupilLeftKey : PupilRightKey, size);
            }
        }

        public void LinkPupils()
        {
            SimulatorState.Set(LinkedKey, true);
        }

        public void UnlinkPupils()
        {
            SimulatorState.Set(LinkedKey, false);
        }

        public void SetLidStatus(string status)
        {
            SimulatorState.Set(LidKey, EyelidStatusEnumFromString(status));
        }

        public void SetBlinkingFrequency(BlinkingFrequency frequency)
        {
            SimulatorState.Set(BlinkRateKey, frequency);
        }

        public void SetLightSensitivity(string sensitivity)
        {
            SimulatorState.Set(LightKey, (EyeLightSensitivityEnum)Enum.Parse(typeof(EyeLightSensitivityEnum), sensitivity));
        }

        public void Blink(BlinkSignal signal)
        {
            SimulatorState.Set(BlinkKey, signal);
            SimulatorState.Signal(BlinkKey);
        }

        public void ResetLastestBlinkSignal()
        {
            LatestBlinkSignal = BlinkSignal.None;
        }

        public void RefreshBlinkingFrequency()
        {
            BlinkingFrequencyChanged?.Invoke(SimulatorState.Get(BlinkRateKey, BlinkingFrequency.OneScreenBlinkPerFiveSeconds));
        }

        public void RefreshLidStatus()
        {
            if (SupportsEyelidStatus)
            {
                LidStatusChanged?.Invoke(LidStatus);
            }
        }

        public void RefreshLightSensitivity()
        {
            LightSensivityChanged?.Invoke(SimulatorState.Get(LightKey, EyeLightSensitivityEnum.NORMAL));
        }

        public void TriggerEventsWithInitialState()
        {
            PupilSizeChanged?.Invoke(Eye.LeftEye, SimulatorState.Get(PupilLeftKey, PupilSize.Medium));
            PupilSizeChanged?.Invoke(Eye.RightEye, SimulatorState.Get(PupilRightKey, PupilSize.Medium));
            if (LinkedPupils) PupilsLinked?.Invoke(); else PupilsUnlinked?.Invoke();
            RefreshBlinkingFrequency();
            RefreshLidStatus();
            RefreshLightSensitivity();
            ShutdownChanged?.Invoke(ShutDown);
        }

        private void OnChanged(string key)
        {
            switch (key)
            {
                case PupilLeftKey:
                    PupilSizeChanged?.Invoke(Eye.LeftEye, SimulatorState.Get(PupilLeftKey, PupilSize.Medium));
                    break;
                case PupilRightKey:
                    PupilSizeChanged?.Invoke(Eye.RightEye, SimulatorState.Get(PupilRightKey, PupilSize.Medium));
                    break;
                case LinkedKey:
                    if (LinkedPupils) PupilsLinked?.Invoke(); else PupilsUnlinked?.Invoke();
                    break;
                case LidKey:
                    RefreshLidStatus();
                    break;
                case BlinkRateKey:
                    RefreshBlinkingFrequency();
                    break;
                case LightKey:
                    RefreshLightSensitivity();
                    break;
                case BlinkKey:
                    LatestBlinkSignal = SimulatorState.Get(BlinkKey, BlinkSignal.None);
                    Blinked?.Invoke(LatestBlinkSignal);
                    break;
            }
        }
    }
}
