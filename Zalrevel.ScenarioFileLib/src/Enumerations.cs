/*
 * Converts each scenario enumeration type to and from the exact text token used for it, and lists
 * the tokens of a type. Each enum has a ToString method that maps a member to a fixed string, and
 * a FromString method that passes its input through WhitespaceUtils.Collapse and then maps the
 * token back. Names methods build the token list by sending every value of the enum through the
 * matching ToString method. Every method is static and no state is shared, so calls can come in
 * any order. Both directions throw LtInvalidValueException for a value or token they do not know.
 */
namespace Zalrevel.ScenarioFileLib
{
  using LiquidTechnologies.Runtime.Net40;  
  using System.Collections.Specialized;

  public partial class Enumerations
  {
    // Enumeration handing code    
    public static string BasicRhythmEnumToString(BasicRhythmEnum enumValue)
    {
      // Maps each BasicRhythmEnum member to a token spelled exactly like the member name.
      // BasicRhythmEnumFromString accepts exactly these tokens, so renaming one here without
      // changing its case there stops that value from round-tripping.
      switch(enumValue)
      {	
	case Enumerations.BasicRhythmEnum.SINUS:
		return "SINUS";
	break;
	case Enumerations.BasicRhythmEnum.SINUS_ISCHAEMIA:
		return "SINUS_ISCHAEMIA";
	break;
	case Enumerations.BasicRhythmEnum.SINUS_POST_ISCHAEMIA:
		return "SINUS_POST_ISCHAEMIA";
	break;
	case Enumerations.BasicRhythmEnum.SINUS_AMI_INFERIOR:
		return "SINUS_AMI_INFERIOR";
	break;
	case Enumerations.BasicRhythmEnum.SINUS_AMI_ANTERIOR:
		return "SINUS_AMI_ANTERIOR";
	break;
	case Enumerations.BasicRhythmEnum.SINUS_AMI_ANTERIOR_LATE:
		return "SINUS_AMI_ANTERIOR_LATE";
	break;
	case Enumerations.BasicRhythmEnum.SINUS_LBBB:
		return "SINUS_LBBB";
	break;
	case Enumerations.BasicRhythmEnum.SINUS_RBBB:
		return "SINUS_RBBB";
	break;
	case Enumerations.BasicRhythmEnum.SINUS_HYPERTROPHIA:
		return "SINUS_HYPERTROPHIA";
	break;
	case Enumerations.BasicRhythmEnum.HYPER_KALEMIA:
		return "HYPER_KALEMIA";
	break;
	case Enumerations.BasicRhythmEnum.SINUS_WPW:
		return "SINUS_WPW";
	break;
	case Enumerations.BasicRhythmEnum.SINUS_RIGHT_HYPERTROPHIA:
		return "SINUS_RIGHT_HYPERTROPHIA";
	break;
	case Enumerations.BasicRhythmEnum.SINUS_RIGHT_HYPERTROPHIA_STRESSED:
		return "SINUS_RIGHT_HYPERTROPHIA_STRESSED";
	break;
	case Enumerations.BasicRhythmEnum.SINUS_PROLONGED_QT:
		return "SINUS_PROLONGED_QT";
	break;
	case Enumerations.BasicRhythmEnum.AV_BLOCK1:
		return "AV_BLOCK1";
	break;
	case Enumerations.BasicRhythmEnum.AV_BLOCK2I:
		return "AV_BLOCK2I";
	break;
	case Enumerations.BasicRhythmEnum.AV_BLOCK2II:
		return "AV_BLOCK2II";
	break;
	case Enumerations.BasicRhythmEnum.AV_BLOCK3:
		return "AV_BLOCK3";
	break;
	case Enumerations.BasicRhythmEnum.VENTRICULAR_STANDSTILL:
		return "VENTRICULAR_STANDSTILL";
	break;
	case Enumerations.BasicRhythmEnum.SVT:
		return "SVT";
	break;
	case Enumerations.BasicRhythmEnum.WANDERING_PACEMAKER:
		return "WANDERING_PACEMAKER";
	break;
	case Enumerations.BasicRhythmEnum.A_FLUTTER:
		return "A_FLUTTER";
	break;
	case Enumerations.BasicRhythmEnum.A_FIB:
		return "A_FIB";
	break;
	case Enumerations.BasicRhythmEnum.JUNCTIONAL_RHYTHM:
		return "JUNCTIONAL_RHYTHM";
	break;
	case Enumerations.BasicRhythmEnum.ASYSTOLE_IDIOVENTRICULAR:
		return "ASYSTOLE_IDIOVENTRICULAR";
	break;
	case Enumerations.BasicRhythmEnum.VT:
		return "VT";
	break;
	case Enumerations.BasicRhythmEnum.TORSADE_DE_POINT:
		return "TORSADE_DE_POINT";
	break;
	case Enumerations.BasicRhythmEnum.VF:
		return "VF";
	break;
	case Enumerations.BasicRhythmEnum.ASYSTOLE:
		return "ASYSTOLE";
	break;
	case Enumerations.BasicRhythmEnum.PACER_VVI:
		return "PACER_VVI";
	break;
	case Enumerations.BasicRhythmEnum.PACER_DDD:
		return "PACER_DDD";
	break;
	case Enumerations.BasicRhythmEnum.PACER_VVI_MALE_FUNCTION:
		return "PACER_VVI_MALE_FUNCTION";
	break;
	default:
     		// Reached by any value with no case above, such as an integer cast to the enum that
     		// matches no member. For such a value enumValue.ToString() gives the number, so
     		// (BasicRhythmEnum)999 produces a message ending "[999]" when 999 is not a defined
     		// member. A member added to the enum without a case here also lands here, and that
     		// makes BasicRhythmEnumNames throw.
     		throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BasicRhythmEnum [" + enumValue.ToString() + "]");
      }                      
    }
    

    /// <summary>
    /// Reverses BasicRhythmEnumToString. Matching is exact and case-sensitive on the collapsed
    /// text, so "sinus" or "Sinus" matches no case and falls through to the exception, while
    /// "SINUS" returns BasicRhythmEnum.SINUS at once.
    /// </summary>
    public static BasicRhythmEnum BasicRhythmEnumFromString(string enumValue)
    {
      // The switch runs on the result of Collapse, but the exception below reports the original
      // enumValue. The message can therefore show whitespace that took no part in the match.
      switch(WhitespaceUtils.Collapse(enumValue))
      {
	// The same "SINUS" token also means TrendCurveEnum.SINUS in TrendCurveEnumFromString. The
	// method the caller picks, not the text, decides which enum type comes back.
	case  "SINUS":
		return BasicRhythmEnum.SINUS;
	break;
	case  "SINUS_ISCHAEMIA":
		return BasicRhythmEnum.SINUS_ISCHAEMIA;
	break;
	case  "SINUS_POST_ISCHAEMIA":
		return BasicRhythmEnum.SINUS_POST_ISCHAEMIA;
	break;
	case  "SINUS_AMI_INFERIOR":
		return BasicRhythmEnum.SINUS_AMI_INFERIOR;
	break;
	case  "SINUS_AMI_ANTERIOR":
		return BasicRhythmEnum.SINUS_AMI_ANTERIOR;
	break;
	case  "SINUS_AMI_ANTERIOR_LATE":
		return BasicRhythmEnum.SINUS_AMI_ANTERIOR_LATE;
	break;
	case  "SINUS_LBBB":
		return BasicRhythmEnum.SINUS_LBBB;
	break;
	case  "SINUS_RBBB":
		return BasicRhythmEnum.SINUS_RBBB;
	break;
	case  "SINUS_HYPERTROPHIA":
		return BasicRhythmEnum.SINUS_HYPERTROPHIA;
	break;
	case  "HYPER_KALEMIA":
		return BasicRhythmEnum.HYPER_KALEMIA;
	break;
	case  "SINUS_WPW":
		return BasicRhythmEnum.SINUS_WPW;
	break;
	case  "SINUS_RIGHT_HYPERTROPHIA":
		return BasicRhythmEnum.SINUS_RIGHT_HYPERTROPHIA;
	break;
	case  "SINUS_RIGHT_HYPERTROPHIA_STRESSED":
		return BasicRhythmEnum.SINUS_RIGHT_HYPERTROPHIA_STRESSED;
	break;
	case  "SINUS_PROLONGED_QT":
		return BasicRhythmEnum.SINUS_PROLONGED_QT;
	break;
	case  "AV_BLOCK1":
		return BasicRhythmEnum.AV_BLOCK1;
	break;
	case  "AV_BLOCK2I":
		return BasicRhythmEnum.AV_BLOCK2I;
	break;
	case  "AV_BLOCK2II":
		return BasicRhythmEnum.AV_BLOCK2II;
	break;
	case  "AV_BLOCK3":
		return BasicRhythmEnum.AV_BLOCK3;
	break;
	case  "VENTRICULAR_STANDSTILL":
		return BasicRhythmEnum.VENTRICULAR_STANDSTILL;
	break;
	case  "SVT":
		return BasicRhythmEnum.SVT;
	break;
	case  "WANDERING_PACEMAKER":
		return BasicRhythmEnum.WANDERING_PACEMAKER;
	break;
	case  "A_FLUTTER":
		return BasicRhythmEnum.A_FLUTTER;
	break;
	case  "A_FIB":
		return BasicRhythmEnum.A_FIB;
	break;
	case  "JUNCTIONAL_RHYTHM":
		return BasicRhythmEnum.JUNCTIONAL_RHYTHM;
	break;
	case  "ASYSTOLE_IDIOVENTRICULAR":
		return BasicRhythmEnum.ASYSTOLE_IDIOVENTRICULAR;
	break;
	case  "VT":
		return BasicRhythmEnum.VT;
	break;
	case  "TORSADE_DE_POINT":
		return BasicRhythmEnum.TORSADE_DE_POINT;
	break;
	case  "VF":
		return BasicRhythmEnum.VF;
	break;
	case  "ASYSTOLE":
		return BasicRhythmEnum.ASYSTOLE;
	break;
	case  "PACER_VVI":
		return BasicRhythmEnum.PACER_VVI;
	break;
	case  "PACER_DDD":
		return BasicRhythmEnum.PACER_DDD;
	break;
	case  "PACER_VVI_MALE_FUNCTION":
		return BasicRhythmEnum.PACER_VVI_MALE_FUNCTION;
	break;	
      }
      
      // Sits after the switch rather than in a default case. Any collapsed text that matches none
      // of the cases above ends up here.
      throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BasicRhythmEnum [" + enumValue + "]");
    }


    /// <summary>
    /// Returns a new StringCollection on every call. The tokens appear in the order
    /// System.Enum.GetValues reports the values, which is sorted by underlying value and not by the
    /// order of the cases in BasicRhythmEnumToString.
    /// </summary>
    public static StringCollection BasicRhythmEnumNames()
    {
      StringCollection names = new StringCollection();
      System.Type theType = typeof(BasicRhythmEnum);

      // Each value goes through BasicRhythmEnumToString, so one enum member without a case there
      // makes this loop throw LtInvalidValueException, and no partial list is returned.
      foreach (BasicRhythmEnum theEnum in System.Enum.GetValues(theType))
      {
	names.Add(BasicRhythmEnumToString(theEnum));
      }

      return names;
    }
    
    // Enumeration handing code    
    public static string EyelidStatusEnumToString(EyelidStatusEnum enumValue)
    {
      // The tokens of this enum use two spellings: the first five are upper case with underscores,
      // such as "HALF_OPEN", and the rest are PascalCase, such as "LeftHalfOpened". Each token
      // still equals its member name.
      switch(enumValue)
      {	
	case Enumerations.EyelidStatusEnum.CLOSED:
		return "CLOSED";
	break;
	case Enumerations.EyelidStatusEnum.HALF_OPEN:
		return "HALF_OPEN";
	break;
	case Enumerations.EyelidStatusEnum.WIDE_OPEN:
		return "WIDE_OPEN";
	break;
	case Enumerations.EyelidStatusEnum.RIGHT_OPEN_LEFT_CLOSED:
		return "RIGHT_OPEN_LEFT_CLOSED";
	break;
	case Enumerations.EyelidStatusEnum.RIGHT_CLOSED_LEFT_OPEN:
		return "RIGHT_CLOSED_LEFT_OPEN";
	break;
	case Enumerations.EyelidStatusEnum.LeftHalfOpened:
		return "LeftHalfOpened";
	break;
	case Enumerations.EyelidStatusEnum.RightHalfOpened:
		return "RightHalfOpened";
	break;
	case Enumerations.EyelidStatusEnum.DistalClosed:
		return "DistalClosed";
	break;
	case Enumerations.EyelidStatusEnum.ProximalClosed:
		return "ProximalClosed";
	break;
	case Enumerations.EyelidStatusEnum.OpenProximalBlink:
		return "OpenProximalBlink";
	break;
	case Enumerations.EyelidStatusEnum.OpenProximalNoBlink:
		return "OpenProximalNoBlink";
	break;
	case Enumerations.EyelidStatusEnum.OpenDistalBlink:
		return "OpenDistalBlink";
	break;
	case Enumerations.EyelidStatusEnum.OpenDistalNoBlink:
		return "OpenDistalNoBlink";
	break;
	default:
     		// Reached by a value with no case above, for example an integer cast to
     		// EyelidStatusEnum that names no member. The message then carries the numeric form of
     		// that value.
     		throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyelidStatusEnum [" + enumValue.ToString() + "]");
      }                      
    }
    

    /// <summary>
    /// Because matching is case-sensitive, "CLOSED" and "DistalClosed" are accepted, but "Closed"
    /// or "DISTAL_CLOSED" throw. A token must use exactly the spelling EyelidStatusEnumToString
    /// writes.
    /// </summary>
    public static EyelidStatusEnum EyelidStatusEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
	case  "CLOSED":
		return EyelidStatusEnum.CLOSED;
	break;
	case  "HALF_OPEN":
		return EyelidStatusEnum.HALF_OPEN;
	break;
	case  "WIDE_OPEN":
		return EyelidStatusEnum.WIDE_OPEN;
	break;
	case  "RIGHT_OPEN_LEFT_CLOSED":
		return EyelidStatusEnum.RIGHT_OPEN_LEFT_CLOSED;
	break;
	case  "RIGHT_CLOSED_LEFT_OPEN":
		return EyelidStatusEnum.RIGHT_CLOSED_LEFT_OPEN;
	break;	
	case  "LeftHalfOpened":
		return EyelidStatusEnum.LeftHalfOpened;
	break;
	case  "RightHalfOpened":
		return EyelidStatusEnum.RightHalfOpened;
	break;
	case  "DistalClosed":
		return EyelidStatusEnum.DistalClosed;
	break;
	case  "ProximalClosed":
		return EyelidStatusEnum.ProximalClosed;
	break;
	case  "OpenProximalBlink":
		return EyelidStatusEnum.OpenProximalBlink;
	break;
	case  "OpenProximalNoBlink":
		return EyelidStatusEnum.OpenProximalNoBlink;
	break;
	case  "OpenDistalBlink":
		return EyelidStatusEnum.OpenDistalBlink;
	break;
	case  "OpenDistalNoBlink":
		return EyelidStatusEnum.OpenDistalNoBlink;
	break;
      }
      
      throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyelidStatusEnum [" + enumValue + "]");
    }


    /// <summary>
    /// Lists every EyelidStatusEnum token in GetValues order, using EyelidStatusEnumToString. Mixed
    /// spellings come through unchanged, so callers comparing against this list must compare
    /// exactly.
    /// </summary>
    public static StringCollection EyelidStatusEnumNames()
    {
      StringCollection names = new StringCollection();
      System.Type theType = typeof(EyelidStatusEnum);

      foreach (EyelidStatusEnum theEnum in System.Enum.GetValues(theType))
      {
	names.Add(EyelidStatusEnumToString(theEnum));
      }

      return names;
    }
    
    // Enumeration handing code    
    public static string CorrectnessEnumToString(CorrectnessEnum enumValue)
    {
      // Three members, each written as its own name. NOT_APPLICABLE is an ordinary member with its
      // own token, not an empty or missing value.
      switch(enumValue)
      {	
	case Enumerations.CorrectnessEnum.NOT_APPLICABLE:
		return "NOT_APPLICABLE";
	break;
	case Enumerations.CorrectnessEnum.CORRECT:
		return "CORRECT";
	break;
	case Enumerations.CorrectnessEnum.WRONG:
		return "WRONG";
	break;
	default:
     		// Only values outside the three members above reach this, and the message shows their
     		// numeric form.
     		throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.CorrectnessEnum [" + enumValue.ToString() + "]");
      }                      
    }
    

    /// <summary>
    /// Accepts only "NOT_APPLICABLE", "CORRECT" or "WRONG" after collapsing. Other case or spelling
    /// throws with the original input in the message.
    /// </summary>
    public static CorrectnessEnum CorrectnessEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
	case  "NOT_APPLICABLE":
		return CorrectnessEnum.NOT_APPLICABLE;
	break;
	case  "CORRECT":
		return CorrectnessEnum.CORRECT;
	break;
	case  "WRONG":
		return CorrectnessEnum.WRONG;
	break;	
      }
      
      throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.CorrectnessEnum [" + enumValue + "]");
    }


    /// <summary>
    /// Produces the three CorrectnessEnum tokens in GetValues order, so a change to the enum's
    /// underlying values can reorder the list without any change in this class.
    /// </summary>
    public static StringCollection CorrectnessEnumNames()
    {
      StringCollection names = new StringCollection();
      System.Type theType = typeof(CorrectnessEnum);

      foreach (CorrectnessEnum theEnum in System.Enum.GetValues(theType))
      {
	names.Add(CorrectnessEnumToString(theEnum));
      }

      return names;
    }
    
    // Enumeration handing code    
    public static string EyeBlinkRateEnumToString(EyeBlinkRateEnum enumValue)
    {
      // The tokens mix styles and number forms: "FiveScreenBlinksEvery10Seconds" uses digits,
      // while "ThreeScreenBlinksEveryOneSeconds" and "OneScreenBlinkPerFiveSeconds" spell the
      // number out. Each token has to be copied exactly rather than rebuilt from a pattern.
      switch(enumValue)
      {	
	case Enumerations.EyeBlinkRateEnum.OFF:
		return "OFF";
	break;
	case Enumerations.EyeBlinkRateEnum.INFREQUENTLY:
		return "INFREQUENTLY";
	break;
	case Enumerations.EyeBlinkRateEnum.NORMAL:
		return "NORMAL";
	break;
	case Enumerations.EyeBlinkRateEnum.FREQUENTLY:
		return "FREQUENTLY";
	break;
	case Enumerations.EyeBlinkRateEnum.ONE_LEFT:
		return "ONE_LEFT";
	break;
	case Enumerations.EyeBlinkRateEnum.ONE_RIGHT:
		return "ONE_RIGHT";
	break;
	case Enumerations.EyeBlinkRateEnum.ONE_BOTH:
		return "ONE_BOTH";
	break;
	case Enumerations.EyeBlinkRateEnum.OneScreenBlinkPerMinute:
		return "OneScreenBlinkPerMinute";
	break;
	case Enumerations.EyeBlinkRateEnum.OneScreenBlinkPerFiveSeconds:
		return "OneScreenBlinkPerFiveSeconds";
	break;
	case Enumerations.EyeBlinkRateEnum.OneScreenBlinkPerSecond:
		return "OneScreenBlinkPerSecond";
	break;
	case Enumerations.EyeBlinkRateEnum.FiveScreenBlinksEveryFiveSeconds:
		return "FiveScreenBlinksEveryFiveSeconds";
	break;
	case Enumerations.EyeBlinkRateEnum.FiveScreenBlinksEvery10Seconds:
		return "FiveScreenBlinksEvery10Seconds";
	break;
	case Enumerations.EyeBlinkRateEnum.ThreeScreenBlinksEveryOneSeconds:
		return "ThreeScreenBlinksEveryOneSeconds";
	break;
	default:
     		// Hit by any EyeBlinkRateEnum value without a case above, including a member added to
     		// the enum later. EyeBlinkRateEnumNames then throws as well.
     		throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyeBlinkRateEnum [" + enumValue.ToString() + "]");
      }                      
    }
    

    /// <summary>
    /// Matches the collapsed input against the thirteen tokens EyeBlinkRateEnumToString writes.
    /// "Normal" or "FiveScreenBlinksEveryTenSeconds" match nothing and throw.
    /// </summary>
    public static EyeBlinkRateEnum EyeBlinkRateEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
	case  "OFF":
		return EyeBlinkRateEnum.OFF;
	break;
	case  "INFREQUENTLY":
		return EyeBlinkRateEnum.INFREQUENTLY;
	break;
	case  "NORMAL":
		return EyeBlinkRateEnum.NORMAL;
	break;
	case  "FREQUENTLY":
		return EyeBlinkRateEnum.FREQUENTLY;
	break;
	case  "ONE_LEFT":
		return EyeBlinkRateEnum.ONE_LEFT;
	break;
	case  "ONE_RIGHT":
		return EyeBlinkRateEnum.ONE_RIGHT;
	break;
	case  "ONE_BOTH":
		return EyeBlinkRateEnum.ONE_BOTH;
	break;	
	case  "OneScreenBlinkPerMinute":
		return EyeBlinkRateEnum.OneScreenBlinkPerMinute;
	break;
	case  "OneScreenBlinkPerFiveSeconds":
		return EyeBlinkRateEnum.OneScreenBlinkPerFiveSeconds;
	break;
	case  "OneScreenBlinkPerSecond":
		return EyeBlinkRateEnum.OneScreenBlinkPerSecond;
	break;
	case  "FiveScreenBlinksEveryFiveSeconds":
		return EyeBlinkRateEnum.FiveScreenBlinksEveryFiveSeconds;
	break;
	case  "FiveScreenBlinksEvery10Seconds":
		return EyeBlinkRateEnum.FiveScreenBlinksEvery10Seconds;
	break;
	case  "ThreeScreenBlinksEveryOneSeconds":
		return EyeBlinkRateEnum.ThreeScreenBlinksEveryOneSeconds;
	break;
      }
      
      throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyeBlinkRateEnum [" + enumValue + "]");
    }


    /// <summary>
    /// Builds the token list from every EyeBlinkRateEnum value. Upper-case and PascalCase tokens
    /// appear side by side in GetValues order.
    /// </summary>
    public static StringCollection EyeBlinkRateEnumNames()
    {
      StringCollection names = new StringCollection();
      System.Type theType = typeof(EyeBlinkRateEnum);

      foreach (EyeBlinkRateEnum theEnum in System.Enum.GetValues(theType))
      {
	names.Add(EyeBlinkRateEnumToString(theEnum));
      }

      return names;
    }
    
    // Enumeration handing code    
    public static string TrendCurveEnumToString(TrendCurveEnum enumValue)
    {
      // "SINUS" here is the same text BasicRhythmEnumToString writes for BasicRhythmEnum.SINUS. A
      // bare token can only be read back correctly if the reader knows which enum the field holds.
      switch(enumValue)
      {	
	case Enumerations.TrendCurveEnum.LINEAR:
		return "LINEAR";
	break;
	case Enumerations.TrendCurveEnum.SINUS:
		return "SINUS";
	break;
	case Enumerations.TrendCurveEnum.EXPONENTIAL:
		return "EXPONENTIAL";
	break;
	case Enumerations.TrendCurveEnum.INVERSE_EXPONENTIAL:
		return "INVERSE_EXPONENTIAL";
	break;
	default:
     		// Reached for any value that is none of the four members above, and its numeric form
     		// goes into the message.
     		throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TrendCurveEnum [" + enumValue.ToString() + "]");
      }                      
    }
    

    /// <summary>
    /// Returns TrendCurveEnum.SINUS for "SINUS", just as BasicRhythmEnumFromString returns its own
    /// SINUS member for the same text. Unknown text throws after the switch.
    /// </summary>
    public static TrendCurveEnum TrendCurveEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
	case  "LINEAR":
		return TrendCurveEnum.LINEAR;
	break;
	case  "SINUS":
		return TrendCurveEnum.SINUS;
	break;
	case  "EXPONENTIAL":
		return TrendCurveEnum.EXPONENTIAL;
	break;
	case  "INVERSE_EXPONENTIAL":
		return TrendCurveEnum.INVERSE_EXPONENTIAL;
	break;	
      }
      
      throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TrendCurveEnum [" + enumValue + "]");
    }


    /// <summary>
    /// Produces the four TrendCurveEnum tokens in GetValues order by calling TrendCurveEnumToString
    /// for each value.
    /// </summary>
    public static StringCollection TrendCurveEnumNames()
    {
      StringCollection names = new StringCollection();
      System.Type theType = typeof(TrendCurveEnum);

      foreach (TrendCurveEnum theEnum in System.Enum.GetValues(theType))
      {
	names.Add(TrendCurveEnumToString(theEnum));
      }

      return names;
    }
    
    // Enumeration handing code    
    public static string ScenarioControlEnumToString(ScenarioControlEnum enumValue)
    {
      // Four members, written as their own names. The case order here, with PAUSE first and START
      // last, says nothing about the order ScenarioControlEnumNames returns.
      switch(enumValue)
      {	
	case Enumerations.ScenarioControlEnum.PAUSE:
		return "PAUSE";
	break;
	case Enumerations.ScenarioControlEnum.FAST_FORWARD:
		return "FAST_FORWARD";
	break;
	case Enumerations.ScenarioControlEnum.END:
		return "END";
	break;
	case Enumerations.ScenarioControlEnum.START:
		return "START";
	break;
	default:
     		throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ScenarioControlEnum [" + enumValue.ToString() + "]");
      }                      
    }
    

    /// <summary>
    /// Exact, case-sensitive match on the collapsed text. "Start" or "FASTFORWARD" fall through to
    /// the exception.
    /// </summary>
    public static ScenarioControlEnum ScenarioControlEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
	case  "PAUSE":
		return ScenarioControlEnum.PAUSE;
	break;
	case  "FAST_FORWARD":
		return ScenarioControlEnum.FAST_FORWARD;
	break;
	case  "END":
		return ScenarioControlEnum.END;
	break;
	case  "START":
		return ScenarioControlEnum.START;
	break;	
      }
      
      throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ScenarioControlEnum [" + enumValue + "]");
    }


    /// <summary>
    /// Token order follows the enum's underlying values as GetValues sorts them, not the order of
    /// the cases in ScenarioControlEnumToString.
    /// </summary>
    public static StringCollection ScenarioControlEnumNames()
    {
      StringCollection names = new StringCollection();
      System.Type theType = typeof(ScenarioControlEnum);

      foreach (ScenarioControlEnum theEnum in System.Enum.GetValues(theType))
      {
	names.Add(ScenarioControlEnumToString(theEnum));
      }

      return names;
    }
    
    // Enumeration handing code    
    public static string ExtraSystoleEnumToString(ExtraSystoleEnum enumValue)
    {
      // NONE is a member with its own token, so "no extra systole" is written as "NONE" and not as
      // an empty string. ToString here never returns null or empty for a defined member.
      switch(enumValue)
      {	
	case Enumerations.ExtraSystoleEnum.NONE:
		return "NONE";
	break;
	case Enumerations.ExtraSystoleEnum.UNIFOCAL_PVC:
		return "UNIFOCAL_PVC";
	break;
	case Enumerations.ExtraSystoleEnum.COUPLED_PVC:
		return "COUPLED_PVC";
	break;
	case Enumerations.ExtraSystoleEnum.PVC_R_ON_T:
		return "PVC_R_ON_T";
	break;
	case Enumerations.ExtraSystoleEnum.PAC_PJC:
		return "PAC_PJC";
	break;
	default:
     		throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ExtraSystoleEnum [" + enumValue.ToString() + "]");
      }                      
    }
    

    /// <summary>
    /// Maps the five tokens back. An empty or all-whitespace input matches no case and throws, so a
    /// missing extra systole has to arrive as "NONE".
    /// </summary>
    public static ExtraSystoleEnum ExtraSystoleEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
	case  "NONE":
		return ExtraSystoleEnum.NONE;
	break;
	case  "UNIFOCAL_PVC":
		return ExtraSystoleEnum.UNIFOCAL_PVC;
	break;
	case  "COUPLED_PVC":
		return ExtraSystoleEnum.COUPLED_PVC;
	break;
	case  "PVC_R_ON_T":
		return ExtraSystoleEnum.PVC_R_ON_T;
	break;
	case  "PAC_PJC":
		return ExtraSystoleEnum.PAC_PJC;
	break;	
      }
      
      throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ExtraSystoleEnum [" + enumValue + "]");
    }


    /// <summary>
    /// Builds the five ExtraSystoleEnum tokens in GetValues order through ExtraSystoleEnumToString.
    /// </summary>
    public static StringCollection ExtraSystoleEnumNames()
    {
      StringCollection names = new StringCollection();
      System.Type theType = typeof(ExtraSystoleEnum);

      foreach (ExtraSystoleEnum theEnum in System.Enum.GetValues(theType))
      {
	names.Add(ExtraSystoleEnumToString(theEnum));
      }

      return names;
    }
    
    // Enumeration handing code    
    public static string BleedingConfigurationEnumToString(BleedingConfigurationEnum enumValue)
    {
      // UNSET converts to "UNSET" like any other member. Within these methods it is an ordinary
      // value with its own token, not a null or absent result.
      switch(enumValue)
      {	
	case Enumerations.BleedingConfigurationEnum.UNSET:
		return "UNSET";
	break;
	case Enumerations.BleedingConfigurationEnum.NO_BLEEDING:
		return "NO_BLEEDING";
	break;
	case Enumerations.BleedingConfigurationEnum.BLEEDING:
		return "BLEEDING";
	break;
	default:
     		throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BleedingConfigurationEnum [" + enumValue.ToString() + "]");
      }                      
    }
    

    /// <summary>
    /// "UNSET", "NO_BLEEDING" and "BLEEDING" are the only accepted tokens. "NO_BLEEDING" is a
    /// separate case and is not matched by prefix or substring against "BLEEDING".
    /// </summary>
    public static BleedingConfigurationEnum BleedingConfigurationEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
	case  "UNSET":
		return BleedingConfigurationEnum.UNSET;
	break;
	case  "NO_BLEEDING":
		return BleedingConfigurationEnum.NO_BLEEDING;
	break;
	case  "BLEEDING":
		return BleedingConfigurationEnum.BLEEDING;
	break;	
      }
      
      throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BleedingConfigurationEnum [" + enumValue + "]");
    }


    /// <summary>
    /// Lists the three BleedingConfigurationEnum tokens in GetValues order by calling
    /// BleedingConfigurationEnumToString for each value.
    /// </summary>
    public static StringCollection BleedingConfigurationEnumNames()
    {
      StringCollection names = new StringCollection();
      System.Type theType = typeof(BleedingConfigurationEnum);

      foreach (BleedingConfigurationEnum theEnum in System.Enum.GetValues(theType))
      {
	names.Add(BleedingConfigurationEnumToString(theEnum));
      }

      return names;
    }
    
    // Enumeration handing code    
    public static string UsageEnumToString(UsageEnum enumValue)
    {
      // The three tokens equal the member names. DONT_USE is written without an apostrophe, and
      // that spelling is what UsageEnumFromString expects back.
      switch(enumValue)
      {	
	case Enumerations.UsageEnum.USE_LEGACY:
		return "USE_LEGACY";
	break;
	case Enumerations.UsageEnum.DONT_USE:
		return "DONT_USE";
	break;
	case Enumerations.UsageEnum.USE_NEW:
		return "USE_NEW";
	break;
	default:
     		throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.UsageEnum [" + enumValue.ToString() + "]");
      }                      
    }
    

    /// <summary>
    /// "DON'T_USE" or "dont_use" match no case and throw. Only the exact upper-case tokens are
    /// accepted after collapsing.
    /// </summary>
    public static UsageEnum UsageEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
	case  "USE_LEGACY":
		return UsageEnum.USE_LEGACY;
	break;
	case  "DONT_USE":
		return UsageEnum.DONT_USE;
	break;
	case  "USE_NEW":
		return UsageEnum.USE_NEW;
	break;	
      }
      
      throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.UsageEnum [" + enumValue + "]");
    }


    /// <summary>
    /// Builds the UsageEnum token list, one entry per GetValues value, in the order GetValues
    /// reports them.
    /// </summary>
    public static StringCollection UsageEnumNames()
    {
      StringCollection names = new StringCollection();
      System.Type theType = typeof(UsageEnum);

      foreach (UsageEnum theEnum in System.Enum.GetValues(theType))
      {
	names.Add(UsageEnumToString(theEnum));
      }

      return names;
    }
    
    // Enumeration handing code    
    public static string MuscleToneTypeEnumToString(MuscleToneTypeEnum enumValue)
    {
      // Four members written as their own names. A value outside them goes to the default case and
      // throws with its numeric form.
      switch(enumValue)
      {	
	case Enumerations.MuscleToneTypeEnum.LIMP:
		return "LIMP";
	break;
	case Enumerations.MuscleToneTypeEnum.TONE:
		return "TONE";
	break;
	case Enumerations.MuscleToneTypeEnum.MOTION:
		return "MOTION";
	break;
	case Enumerations.MuscleToneTypeEnum.SEIZURE:
		return "SEIZURE";
	break;
	default:
     		throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.MuscleToneTypeEnum [" + enumValue.ToString() + "]");
      }                      
    }
    

    /// <summary>
    /// Exact, case-sensitive match on the collapsed input. "Seizure" throws while "SEIZURE" returns
    /// MuscleToneTypeEnum.SEIZURE.
    /// </summary>
    public static MuscleToneTypeEnum MuscleToneTypeEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
	case  "LIMP":
		return MuscleToneTypeEnum.LIMP;
	break;
	case  "TONE":
		return MuscleToneTypeEnum.TONE;
	break;
	case  "MOTION":
		return MuscleToneTypeEnum.MOTION;
	break;
	case  "SEIZURE":
		return MuscleToneTypeEnum.SEIZURE;
	break;	
      }
      
      throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.MuscleToneTypeEnum [" + enumValue + "]");
    }


    /// <summary>
    /// Produces the MuscleToneTypeEnum tokens in GetValues order through
    /// MuscleToneTypeEnumToString.
    /// </summary>
    public static StringCollection MuscleToneTypeEnumNames()
    {
      StringCollection names = new StringCollection();
      System.Type theType = typeof(MuscleToneTypeEnum);

      foreach (MuscleToneTypeEnum theEnum in System.Enum.GetValues(theType))
      {
	names.Add(MuscleToneTypeEnumToString(theEnum));
      }

      return names;
    }
    
    // Enumeration handing code    
    public static string ConditionOperatorEnumToString(ConditionOperatorEnum enumValue)
    {
      // Each comparison operator is written as a word token, not as a symbol such as "<=" or "!=".
      // LESS_EQUAL becomes "LESS_EQUAL".
      switch(enumValue)
      {	
	case Enumerations.ConditionOperatorEnum.EQUAL:
		return "EQUAL";
	break;
	case Enumerations.ConditionOperatorEnum.NOT_EQUAL:
		return "NOT_EQUAL";
	break;
	case Enumerations.ConditionOperatorEnum.LESS:
		return "LESS";
	break;
	case Enumerations.ConditionOperatorEnum.LESS_EQUAL:
		return "LESS_EQUAL";
	break;
	case Enumerations.ConditionOperatorEnum.GREATER:
		return "GREATER";
	break;
	case Enumerations.ConditionOperatorEnum.GREATER_EQUAL:
		return "GREATER_EQUAL";
	break;
	default:
     		throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ConditionOperatorEnum [" + enumValue.ToString() + "]");
      }                      
    }
    

    /// <summary>
    /// Symbols are not accepted. "&lt;" or "==" match no case and throw, so conditions must name
    /// operators with the tokens ConditionOperatorEnumToString writes.
    /// </summary>
    public static ConditionOperatorEnum ConditionOperatorEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
	case  "EQUAL":
		return ConditionOperatorEnum.EQUAL;
	break;
	case  "NOT_EQUAL":
		return ConditionOperatorEnum.NOT_EQUAL;
	break;
	case  "LESS":
		return ConditionOperatorEnum.LESS;
	break;
	case  "LESS_EQUAL":
		return ConditionOperatorEnum.LESS_EQUAL;
	break;
	case  "GREATER":
		return ConditionOperatorEnum.GREATER;
	break;
	case  "GREATER_EQUAL":
		return ConditionOperatorEnum.GREATER_EQUAL;
	break;	
      }
      
      throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ConditionOperatorEnum [" + enumValue + "]");
    }


    /// <summary>
    /// Lists the six operator tokens in GetValues order, which follows underlying values rather
    /// than the case order EQUAL, NOT_EQUAL, LESS and so on.
    /// </summary>
    public static StringCollection ConditionOperatorEnumNames()
    {
      StringCollection names = new StringCollection();
      System.Type theType = typeof(ConditionOperatorEnum);

      foreach (ConditionOperatorEnum theEnum in System.Enum.GetValues(theType))
      {
	names.Add(ConditionOperatorEnumToString(theEnum));
      }

      return names;
    }
    
    // Enumeration handing code    
    public static string DoseAdjustEnumToString(DoseAdjustEnum enumValue)
    {
      // Four members, each written as its own name. The _PER_PATIENT_WEIGHT variants are separate
      // tokens, not a suffix added to the shorter ones.
      switch(enumValue)
      {	
	case Enumerations.DoseAdjustEnum.ADJUST_DIVIDEND:
		return "ADJUST_DIVIDEND";
	break;
	case Enumerations.DoseAdjustEnum.ADJUST_DIVISOR:
		return "ADJUST_DIVISOR";
	break;
	case Enumerations.DoseAdjustEnum.ADJUST_DIVIDEND_PER_PATIENT_WEIGHT:
		return "ADJUST_DIVIDEND_PER_PATIENT_WEIGHT";
	break;
	case Enumerations.DoseAdjustEnum.ADJUST_DIVISOR_PER_PATIENT_WEIGHT:
		return "ADJUST_DIVISOR_PER_PATIENT_WEIGHT";
	break;
	default:
     		throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.DoseAdjustEnum [" + enumValue.ToString() + "]");
      }                      
    }
    

    /// <summary>
    /// Maps the four DoseAdjustEnum tokens back. "ADJUST_DIVIDEND" and
    /// "ADJUST_DIVIDEND_PER_PATIENT_WEIGHT" are matched as whole strings, so a trailing part never
    /// selects the shorter member, and unknown text throws after the switch.
    /// </summary>
    public static DoseAdjustEnum DoseAdjustEnumFromString(string enumValue)
    {
      switch(WhitespaceUtils.Collapse(enumValue))
      {
	case  "ADJUST_DIVIDEND":
		return DoseAdjustEnum.ADJUST_DIVIDEND;
	break;
	case  "ADJUST_DIVISOR":
		return DoseAdjustEnum.ADJUST_DIVISOR;
	break;
	case  "ADJUST_DIVIDEND_PER_PATIENT_WEIGHT":
		return DoseAdjustEnum.ADJUST_DIVIDEND_PER_PATIENT_WEIGHT;
	break;
	case  "ADJUST_DIVISOR_PER_PATIENT_WEIGHT":
		return DoseAdjustEnum.ADJUST_DIVISOR_PER_PATIENT_WEIGHT;
	break;	
      }
      
      throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.DoseAdjustEnum [" + enumValue + "]");
    }
  }
}
