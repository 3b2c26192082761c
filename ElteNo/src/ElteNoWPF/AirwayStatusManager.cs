/*
 * Keeps one shared instance that mirrors the airway parameters of the client's parameter list,
 * plus the respiration rate. SetupParameters must run once before any *Param property is used,
 * because until then every parameter field is null. Events can be subscribed earlier and simply
 * stay silent. Each mirrored value has a listener that turns its change into one of the typed
 * events below. AirwayIssues is the exception to the setup rule: it can be read before setup and
 * then reports no complications.
 */
using System;
using System.ComponentModel;
using NetClientLib;
using NetParamLibCS;
using ObsaVex;

namespace ElteNoWPF
{
    /// <summary>
    /// Keeps the airway of the simulated patient (complications, preset, tongue fallback, lung
    /// resistance, stomach distention) in step with the simulator's airway responses: a value set
    /// here goes to the server, a value changed on the server raises the events the airway views
    /// follow.
    /// </summary>
    public class AirwayStatusManager
    {
        /// <summary>
        /// Cast from and to the mirrored int, with 0 as Normal and 1 as Custom; any other int casts
        /// to an unnamed enum value without error.
        /// </summary>
        public enum AirwayPresetEnum
        {
            Normal,
            Custom
        }

        public delegate void AirwayIssueChangeHandler(object handler, AirwayIssueEventArgs args);
        public delegate void BreathAnimationStepChangeHandler(object handler, int currentStep);
        public delegate void ResistanceComplianceChangeHandler(object sender, ResistanceComplianceEventArgs args);
        public delegate void presetChangedEventHandler(object sender, AirwayPresetEnum val);
        public delegate void tongueFallbackChangedEventHandler(object sender, bool val);
        public delegate void StomachInflationDetectedChangeHandler(object sender, bool infl);
        public delegate void RightStremIntubationDetectedChangeHandler(object sender, bool intub);

        /// <summary>
        /// Raised with a fresh snapshot of all eight complications whenever any one of them
        /// changes, so a handler sees the whole set and not only the value that changed.
        /// </summary>
        public event AirwayIssueChangeHandler AirwayIssueChange;
        public event BreathAnimationStepChangeHandler BreathAnimationStepChange;
        public event ResistanceComplianceChangeHandler ResistanceComplianceChange;
        public event presetChangedEventHandler presetChangedEvent;
        public event tongueFallbackChangedEventHandler tongueFallbackChangedEvent;
        public event StomachInflationDetectedChangeHandler StomachInflationDetectedChange;
        public event RightStremIntubationDetectedChangeHandler RightStemIntubationDetectedChange;

        /// <summary>
        /// Mirror puts this in front of each airway parameter name; the respiration rate lies
        /// outside this prefix and is created directly.
        /// </summary>
        private const string Prefix = "Zalrevel.Response.Airway.";

        public static AirwayStatusManager Instance { get; } = new AirwayStatusManager();

        /// <summary>
        /// Null until SetupParameters runs; AirwayIssues uses pneumothoraxLeft being null as its
        /// sign that setup has not happened.
        /// </summary>
        private ParameterDocValue<string> pneumothoraxLeft;
        private ParameterDocValue<string> pneumothoraxRight;
        private ParameterDocValue<bool> laryngospasm;
        private ParameterDocValue<bool> pharyngObstruct;
        private ParameterDocValue<int> tongueEdema;
        private ParameterDocValue<bool> cervicalMotion;
        private ParameterDocValue<bool> trismus;
        private ParameterDocValue<bool> fbao;
        private ParameterDocValue<int> preset;
        private ParameterDocValue<bool> tongueFallback;
        private ParameterDocValue<int> resistanceLeft;
        private ParameterDocValue<int> resistanceRight;
        private ParameterDocValue<bool> stomachDistention;
        private ParameterDocValue<bool> rightStemIntubation;
        private ParameterDocValue<int> breathAnimationStep;
        private ParameterDocValue<double> respirationRate;

        /// <summary>Breaths per minute above which the respiration counts as high (it then uses much air).</summary>
        public const double HighRespRate = 30;

        /// <summary>When the respiratory rate last went above HighRespRate, and last came back down.</summary>
        public DateTime LastHighRespRateTime { get; private set; } = DateTime.MinValue;
        /// <summary>
        /// Both start at DateTime.MinValue, which OnRespirationRateChanged reads as a rate that has
        /// never been high.
        /// </summary>
        public DateTime LastLowRespRateTime { get; private set; } = DateTime.MinValue;

        private AirwayStatusManager()
        {
        }

        public void SetupParameters()
        {
            string list = SessionManager.GetApplicationParameterListName("CL");
            pneumothoraxLeft = Mirror<string>(list, "PneumothoraxLeft", OnAirwayIssueChanged);
            pneumothoraxRight = Mirror<string>(list, "PneumothoraxRight", OnAirwayIssueChanged);
            laryngospasm = Mirror<bool>(list, "Laryngospasm", OnAirwayIssueChanged);
            pharyngObstruct = Mirror<bool>(list, "PharyngealObstruction", OnAirwayIssueChanged);
            tongueEdema = Mirror<int>(list, "TongueEdema_Percent", OnAirwayIssueChanged);
            cervicalMotion = Mirror<bool>(list, "DecreasedCervicalMotion", OnAirwayIssueChanged);
            trismus = Mirror<bool>(list, "Trismus", OnAirwayIssueChanged);
            fbao = Mirror<bool>(list, "FBAO", OnAirwayIssueChanged);
            // The lambda reads the field, not the event arguments, so the event carries the value
            // as mirrored at that moment, cast to AirwayPresetEnum.
            preset = Mirror<int>(list, "Preset", (s, e) => presetChangedEvent?.Invoke(this, (AirwayPresetEnum)preset.paramValue));
            tongueFallback = Mirror<bool>(list, "TongueFallback", (s, e) => tongueFallbackChangedEvent?.Invoke(this, tongueFallback.paramValue));
            // Both lung sides share one handler, which always reports left and right together.
            resistanceLeft = Mirror<int>(list, "LungResistanceLeft_Percent", OnResistanceChanged);
            resistanceRight = Mirror<int>(list, "LungResistanceRight_Percent", OnResistanceChanged);
            stomachDistention = Mirror<bool>(list, "StomachDistension", (s, e) => StomachInflationDetectedChange?.Invoke(this, stomachDistention.paramValue));
            rightStemIntubation = Mirror<bool>(list, "RightStemIntubation", (s, e) => RightStemIntubationDetectedChange?.Invoke(this, rightStemIntubation.paramValue));
            breathAnimationStep = Mirror<int>(list, "BreathAnimationStep", (s, e) => BreathAnimationStepChange?.Invoke(this, breathAnimationStep.paramValue));
            // Created directly because its name is not under the airway prefix; its changes only
            // move the high-rate timestamps and raise no event.
            respirationRate = (ParameterDocValue<double>)ParameterMaker.sGet().createServerMirrorParameter(list, "Zalrevel.Response.Respiration.RR_BreathsPerMinute", ParameterType.Shared, SendBehavior.ON_CHANGE);
            respirationRate.AddValueListener(OnRespirationRateChanged);
        }

        /// <summary>
        /// Creates a shared mirror of Prefix + name that sends on change, attaches the listener and
        /// casts to the requested value type; the cast throws InvalidCastException if the library
        /// returns another type.
        /// </summary>
        private static ParameterDocValue<T> Mirror<T>(string list, string name, PropertyChangedEventHandler onChanged)
        {
            ParameterDocValue<T> p = (ParameterDocValue<T>)ParameterMaker.sGet().createServerMirrorParameter(list, Prefix + name, ParameterType.Shared, SendBehavior.ON_CHANGE);
            p.AddValueListener(onChanged);
            return p;
        }

        /// <summary>The complications as they stand now (none before SetupParameters).</summary>
        public AirwayIssueEventArgs AirwayIssues
        {
            get
            {
                // pneumothoraxLeft stands for the whole set here; before setup the result is an
                // AirwayIssueEventArgs with its default values.
                if (pneumothoraxLeft == null)
                    return new AirwayIssueEventArgs();
                // A new object per call, so a handler may keep or change it without affecting
                // later readers; null pneumothorax strings become empty strings.
                return new AirwayIssueEventArgs
                {
                    pneumoLeft = pneumothoraxLeft.paramValue ?? "",
                    pneumoRight = pneumothoraxRight.paramValue ?? "",
                    laryngospasm = laryngospasm.paramValue,
                    pharyngeal = pharyngObstruct.paramValue,
                    tongueEdema = tongueEdema.paramValue,
                    cervical = cervicalMotion.paramValue,
                    trismus = trismus.paramValue,
                    fbao = fbao.paramValue
                };
            }
        }

        private void OnAirwayIssueChanged(object sender, PropertyChangedEventArgs e)
        {
            AirwayIssueChange?.Invoke(this, AirwayIssues);
        }

        /// <summary>
        /// Records only the moments the rate crosses HighRespRate, not every sample. Trace from the
        /// start, with both times at MinValue: 35 is high and High &lt;= Low, so LastHigh = now. 32
        /// stays high, but High &gt; Low, so nothing changes. 20 is low and Low &lt; High, so
        /// LastLow = now. 25 changes nothing. Exactly 30 counts as low, since the test is strict. A
        /// low first reading changes nothing, because MinValue is not below MinValue.
        /// </summary>
        private void OnRespirationRateChanged(object sender, PropertyChangedEventArgs e)
        {
            bool high = respirationRate.paramValue > HighRespRate;
            if (high && LastHighRespRateTime <= LastLowRespRateTime)
                LastHighRespRateTime = DateTime.Now;
            else if (!high && LastLowRespRateTime < LastHighRespRateTime)
                LastLowRespRateTime = DateTime.Now;
        }

        private void OnResistanceChanged(object sender, PropertyChangedEventArgs e)
        {
            ResistanceComplianceChange?.Invoke(this, new ResistanceComplianceEventArgs { resistanceLeft = resistanceLeft.paramValue, resistanceRight = resistanceRight.paramValue });
        }

        /// <summary>
        /// These properties read and write the mirrored value directly and throw
        /// NullReferenceException before SetupParameters.
        /// </summary>
        public string PneumothoraxLeftParam { get { return pneumothoraxLeft.paramValue; } set { pneumothoraxLeft.paramValue = value; } }
        public string PneumothoraxRightParam { get { return pneumothoraxRight.paramValue; } set { pneumothoraxRight.paramValue = value; } }
        public bool LaryngospasmParam { get { return laryngospasm.paramValue; } set { laryngospasm.paramValue = value; } }
        public bool PharyngObstructParam { get { return pharyngObstruct.paramValue; } set { pharyngObstruct.paramValue = value; } }
        public int TongueEdemaParam { get { return tongueEdema.paramValue; } set { tongueEdema.paramValue = value; } }
        public bool CervicalMotionParam { get { return cervicalMotion.paramValue; } set { cervicalMotion.paramValue = value; } }
        public bool TrismusParam { get { return trismus.paramValue; } set { trismus.paramValue = value; } }
        public bool FBAOParam { get { return fbao.paramValue; } set { fbao.paramValue = value; } }
        public AirwayPresetEnum PresetParam { get { return (AirwayPresetEnum)preset.paramValue; } set { preset.paramValue = (int)value; } }
        public bool TongueFallbackParam { get { return tongueFallback.paramValue; } set { tongueFallback.paramValue = value; } }
        /// <summary>
        /// Has no setter, so stomach distention can only be followed here, through this getter or
        /// StomachInflationDetectedChange.
        /// </summary>
        public bool StomachInflationDetectedParam { get { return stomachDistention.paramValue; } }
    }
}
