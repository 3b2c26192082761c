using System;
using LiquidTechnologies.Runtime.Net40;


namespace Zalrevel.ScenarioFileLib
{
    /// <summary>
    /// Enumerations
    /// </summary>

    public partial class Enumerations
    {

        /// <summary>
        /// Lung Sound Enumeration
        /// </summary>
        public enum LungSoundEnum {
            /// <summary>
            /// No lung sounds
            /// </summary>
            NORMAL,
            /// <summary>
            /// Members take their declared position, NORMAL being 0 and NO_SOUND 10. Inserting or
            /// reordering changes every later number.
            /// </summary>
            COARSE_CRACKLES,
            MEDIUM_CRACKLES,
            FINE_CRACKLES,
            PLEURAL_RUB,
            PNEUMONIA,
            GURGLING_RHONCHI,
            RHONCHI,
            STRIDOR,
            WHEEZES,
            NO_SOUND
        };
        
        


        /// <summary>
        /// Size of media
        /// </summary>
        public enum MediaSizeEnum {
            /// <summary>
            /// Media not shown
            /// </summary>
            HIDDEN,
            /// <summary>
            /// HIDDEN is 0 and is the value an unset MediaSizeEnum field holds.
            /// </summary>
            CONTROLS_ONLY,
            NORMAL,
            FIT_TO_SCREEN,
            FULL_SCREEN
        };
        
        


        /// <summary>
        /// Type of media
        /// </summary>
        public enum MediaTypeEnum {
            /// <summary>
            /// LAB is 0, the value of an unset MediaTypeEnum field.
            /// </summary>
            LAB,
            RADIOLOGY,
            OTHER
        };
        
        


        /// <summary>
        /// Muscle tone types
        /// </summary>
        public enum MuscleToneTypeEnum {
            /// <summary>
            /// LIMP is 0, the value of an unset field.
            /// </summary>
            LIMP,
            TONE,
            MOTION,
            SEIZURE
        };
        
        


        /// <summary>
        /// ON/OFF typed enumeration
        /// </summary>
        public enum OnOffEnum {
            /// <summary>
            /// Enabled
            /// </summary>
            ON,
            /// <summary>
            /// Not enabled
            /// </summary>
            OFF
        };
        
        


        /// <summary>
        /// Pneumothorax Enumeration
        /// </summary>
        public enum PneumothoraxEnum {
            /// <summary>
            /// OFF is 0, so an unset field means no pneumothorax.
            /// </summary>
            OFF,
            SIMPLE,
            TENSION
        };
        
        


        /// <summary>
        /// Pulse strength enumeration
        /// </summary>
        public enum PulseEnum {
            /// <summary>
            /// No explicit values, so STRONG is 0 and an unset PulseEnum field reads STRONG, not
            /// NORMAL.
            /// </summary>
            STRONG,
            NORMAL,
            WEAK,
            ABSENT
        };
        
        


        /// <summary>
        /// Scenario control operations enumeration
        /// </summary>
        public enum ScenarioControlEnum {
            /// <summary>
            /// Stop scenario execution
            /// </summary>
            PAUSE,
            /// <summary>
            /// Simulate X real seconds during 1 second of scenario execution
            /// </summary>
            FAST_FORWARD,
            /// <summary>
            /// End the scenario
            /// </summary>
            END,
            /// <summary>
            /// Continues a paused scenario
            /// </summary>
            START
        };
        
        


        /// <summary>
        /// Type of set
        /// </summary>
        public enum SetTypeEnum {
            /// <summary>
            /// Absolute value
            /// </summary>
            SET_ABSOLUTE,
            /// <summary>
            /// Add to current value
            /// </summary>
            SET_ADD,
            /// <summary>
            /// Subtract from current value
            /// </summary>
            SET_SUB,
            /// <summary>
            /// Multiply current value with X
            /// </summary>
            SET_MUL,
            /// <summary>
            /// Divide current value with X
            /// </summary>
            SET_DIV
        };
        
        


        /// <summary>
        /// Sex typed enumeration
        /// </summary>
        public enum SexEnum {
            /// <summary>
            /// MALE is 0, so an unset SexEnum field reads MALE.
            /// </summary>
            MALE,
            FEMALE,
            OTHER
        };
        
        


        /// <summary>
        /// NONE is 0 and is distinct from both SHOW and HIDE.
        /// </summary>
        public enum ShowHideEnum {
            NONE,
            SHOW,
            HIDE
        };
        
        


        /// <summary>
        /// Stomach distention enumeration
        /// </summary>
        public enum StomachDistentionEnum {
            /// <summary>
            /// DISABLED is 0, the value of an unset field.
            /// </summary>
            DISABLED,
            ENABLED,
            INFLATED
        };
        
        


        /// <summary>
        /// What is timing out?
        /// </summary>
        public enum TimeoutEnum {
            /// <summary>
            /// NONE is 0, the value of an unset TimeoutEnum field.
            /// </summary>
            NONE,
            RELATIVE_SCENARIO,
            RELATIVE_HANDLER,
            RELATIVE_EXECUTION_ELEMENT,
            RELATIVE_VIEW,
            RELATIVE_TIMER
        };
        
        


        /// <summary>
        /// Operator to use in Timeout condition
        /// </summary>
        public enum TimeoutOperatorEnum {
            /// <summary>
            /// Less than or equal to
            /// </summary>
            LESS_EQUAL,
            /// <summary>
            /// Greater than or equal to
            /// </summary>
            GREATER_EQUAL
        };
        
        


        /// <summary>
        /// Simple start/stop enumeration
        /// </summary>
        public enum TimerStatusEnum {
            /// <summary>
            /// START is 0, so an unset TimerStatusEnum field reads START, not UNCHANGED.
            /// </summary>
            START,
            STOP,
            UNCHANGED
        };
        
        


        /// <summary>
        /// Scenario transition enumeration
        /// </summary>
        public enum TransitionEnum {
            /// <summary>
            /// NONE is 0. AndConditionType also sets it explicitly in Init and when
            /// IsValidTransition changes.
            /// </summary>
            NONE,
            MAIN_PATH,
            SIDE_TRACK
        };
        
        


        /// <summary>
        /// Trend curve enumeration
        /// </summary>
        public enum TrendCurveEnum {
            /// <summary>
            /// Linear trend - the sloop will be linear
            /// </summary>
            LINEAR,
            /// <summary>
            /// Sine trend - producing an S shaped trend curve
            /// </summary>
            SINUS,
            /// <summary>
            /// Quadratic trend - the slope will rise/decline quadratic towards target value
            /// </summary>
            EXPONENTIAL,
            /// <summary>
            /// Inverse quadratic  - the slope will begin to rise/decline rapidly and then alleviate as it approaches target value
            /// </summary>
            INVERSE_EXPONENTIAL
        }
        
        


        /// <summary>
        /// Enumeration for event timing values
        /// </summary>
        public enum TrueWhenEnum {
            /// <summary>
            /// Always true
            /// </summary>
            WHEN_TRUE,
            /// <summary>
            /// True when no other requirement given, false if event set after time
            /// </summary>
            WHEN_TRUE_BEFORE_TIME,
            /// <summary>
            /// True when no other requirement given. True if event set after time
            /// </summary>
            WHEN_NOT_TRUE_BEFORE_TIME,
            /// <summary>
            /// True after time has passed, independant of any event setting
            /// </summary>
            WHEN_TRUE_AFTER_TIME,
            /// <summary>
            /// Never true, but visible in views
            /// </summary>
            WHEN_NEVER_TRUE
        };
        
        


        /// <summary>
        /// Urine flow enumeration
        /// </summary>
        public enum UrineFlowEnum {
            /// <summary>
            /// No urine
            /// </summary>
            OFF,
            /// <summary>
            /// Normal urinating habbit
            /// </summary>
            NORMAL,
            /// <summary>
            /// Increased urine flow
            /// </summary>
            POLYURIA,
            /// <summary>
            /// Forced urination
            /// </summary>
            MICTURITION
        };
        
        


        /// <summary>
        /// Simple use/do-not-use enumeration
        /// </summary>
        public enum UsageEnum {
            /// <summary>
            /// Backward compatibility: "Use legacy" - will apply the XSI-schema default
            /// </summary>
            USE_LEGACY,
            /// <summary>
            /// USE_LEGACY is 0, so an unset UsageEnum field means legacy behaviour.
            /// </summary>
            DONT_USE,
            USE_NEW
        };
        
        


        /// <summary>
        /// Variable types
        /// </summary>
        public enum VariableTypeEnum {
            /// <summary>
            /// The trailing underscore is needed because int, double, bool, enum and string are C#
            /// keywords.
            /// </summary>
            int_,
            double_,
            bool_,
            enum_,
            string_,
            TIMER_UP,
            TIMER_DOWN,
            DYNAMIC
        };
        
        


        /// <summary>
        /// Pounds/kilograms enumeration
        /// </summary>
        public enum WeightUnitEnum {
            /// <summary>
            /// KG is 0, so an unset WeightUnitEnum field reads KG.
            /// </summary>
            KG,
            LBS
        };
        
        


        /// <summary>
        /// Universal YES, NO, MAYBE
        /// </summary>
        public enum YesNoMaybeEnum {
            /// <summary>
            /// YES is 0, so an unset YesNoMaybeEnum field reads YES, not MAYBE.
            /// </summary>
            YES,
            NO,
            MAYBE
        };
        
        
    }

}
