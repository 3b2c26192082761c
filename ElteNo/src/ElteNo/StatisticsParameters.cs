/*
 * Holds string keys and message texts for hardware and usage statistics: lifetime and session
 * counters, compressor run time and temperature bands, battery readings at start and now, and
 * computer identity. The class has only public const strings, so it keeps no state and needs no
 * call order. C# copies const values into each assembly that uses them, so a changed value reaches
 * another assembly only after that assembly is rebuilt.
 */
using System.Windows;
using System.Windows.Forms;

namespace ElteNo
{
    public static class StatisticsParameters
    {
        /// <summary>
        /// Lifetime totals. The compression and ventilation keys repeat the texts of COMPNUM and
        /// VENTNUM below with a Lifetime prefix.
        /// </summary>
        public const string LIFETIME_SESSION_TIME = "LifetimeSessionTime";
	    public const string LIFETIME_SESSION_COMPNUM = "LifetimeCompNum";
	    public const string LIFETIME_SESSION_VENTNUM = "LifetimeVentNum";
        /// <summary>
        /// Has the same text as STARTTIME, so both names point to one key, and a lookup by either
        /// returns the same entry.
        /// </summary>
        public const string TIME_SINCE_START_MS = "TimeSinceStartMs";

        public const string SUMLOG = "SUMLOG";

	    /// <summary>
	    /// These key texts are abbreviated and differ from the constant names; for example,
	    /// ONTIMEBATTERY is "OnTimeBatt". Match through the constant, not the spelled-out name.
	    /// </summary>
	    public const string ONTIMEBATTERY = "OnTimeBatt";
	    public const string ONTIMEPOWER = "OnTimePwr";
	    public const string POWERNUM = "PwrOnNum";
        public const string COMPNUM = "CompNum";
	    public const string VENTNUM = "VentNum";
	    public const string DRUGAMOUNT = "DrugsAmnt";
	    public const string BLOODAMOUNT = "BloodAmnt";
	    /// <summary>
	    /// Four shock counters, numbered 1 to 4 in both the name and the text.
	    /// </summary>
	    public const string SHOCK1NUM = "Shock1Num";
	    public const string SHOCK2NUM = "Shock2Num";
	    public const string SHOCK3NUM = "Shock3Num";
	    public const string SHOCK4NUM = "Shock4Num";
	    
	    
	    
	    /// <summary>
	    /// COMPRESSORTIME has no reset marker in its text, while COMPRESSOR_TIME_REPLACED carries
	    /// SinceReplaced, as does every compressor key after it.
	    /// </summary>
	    public const string COMPRESSORTIME = "CompressorOnTime";
	    public const string COMPRESSOR_TIME_REPLACED = "CompressorOnTimeSecSinceReplaced";
	
	    /// <summary>
	    /// Peak temperatures for two external sensors and the board, with a separate key for each
	    /// source.
	    /// </summary>
	    public const string COMPRMAXTEMPEXT1 = "CompressorMaxTemperatureExt1SinceReplaced";
	    public const string COMPRMAXTEMPEXT2 = "CompressorMaxTemperatureExt2SinceReplaced";
	    public const string COMPRMAXBOARDTEMP = "CompressorMaxTemperatureBoardSinceReplaced";
	
	    /// <summary>
	    /// Ten on-time band keys for external sensor 1: nine with an upper edge from 50 to 90 in
	    /// steps of 5, then one for 90 and above. The last one is named ABOVE90, but its text says
	    /// GreaterEqual90.
	    /// </summary>
	    public const string COMPREXT1BELOW50 = "CompressorOnTimeSecAtExt1Below50CSinceReplaced";
	    public const string COMPREXT1BELOW55 = "CompressorOnTimeSecAtExt1Below55CSinceReplaced";
	    public const string COMPREXT1BELOW60 = "CompressorOnTimeSecAtExt1Below60CSinceReplaced";
	    public const string COMPREXT1BELOW65 = "CompressorOnTimeSecAtExt1Below65CSinceReplaced";
	    public const string COMPREXT1BELOW70 = "CompressorOnTimeSecAtExt1Below70CSinceReplaced";
	    public const string COMPREXT1BELOW75 = "CompressorOnTimeSecAtExt1Below75CSinceReplaced";
	    public const string COMPREXT1BELOW80 = "CompressorOnTimeSecAtExt1Below80CSinceReplaced";
	    public const string COMPREXT1BELOW85 = "CompressorOnTimeSecAtExt1Below85CSinceReplaced";
	    public const string COMPREXT1BELOW90 = "CompressorOnTimeSecAtExt1Below90CSinceReplaced";
	    public const string COMPREXT1ABOVE90 = "CompressorOnTimeSecAtExt1GreaterEqual90CSinceReplaced";
	
	    /// <summary>
	    /// The same ten bands for external sensor 2; only the Ext1/Ext2 part of the name and text
	    /// differs.
	    /// </summary>
	    public const string COMPREXT2BELOW50 = "CompressorOnTimeSecAtExt2Below50CSinceReplaced";
	    public const string COMPREXT2BELOW55 = "CompressorOnTimeSecAtExt2Below55CSinceReplaced";
	    public const string COMPREXT2BELOW60 = "CompressorOnTimeSecAtExt2Below60CSinceReplaced";
	    public const string COMPREXT2BELOW65 = "CompressorOnTimeSecAtExt2Below65CSinceReplaced";
	    public const string COMPREXT2BELOW70 = "CompressorOnTimeSecAtExt2Below70CSinceReplaced";
	    public const string COMPREXT2BELOW75 = "CompressorOnTimeSecAtExt2Below75CSinceReplaced";
	    public const string COMPREXT2BELOW80 = "CompressorOnTimeSecAtExt2Below80CSinceReplaced";
	    public const string COMPREXT2BELOW85 = "CompressorOnTimeSecAtExt2Below85CSinceReplaced";
	    public const string COMPREXT2BELOW90 = "CompressorOnTimeSecAtExt2Below90CSinceReplaced";
	    public const string COMPREXT2ABOVE90 = "CompressorOnTimeSecAtExt2GreaterEqual90CSinceReplaced";

	    public const string MANIKINSERIALNUM = "ManikinSerial";
	
	    /// <summary>
	    /// A second name for the same text as TIME_SINCE_START_MS.
	    /// </summary>
	    public const string STARTTIME = "TimeSinceStartMs";
	
	    /// <summary>
	    /// Start-time battery snapshot, with one key per battery for each reading;
	    /// BATTERYREMSTARTTIME has no per-battery form.
	    /// </summary>
	    public const string BATTERYREMSTARTTIME = "BatteryRemainingMinutesAtStart";
	    public const string BATTERY1STARTTEMP = "Battery1TemperatureCelsiusAtStart";
	    public const string BATTERY2STARTTEMP = "Battery2TemperatureCelsiusAtStart";
	    public const string BATTERY1STARTVOLTAGE = "Battery1VoltageAtStart";
	    public const string BATTERY2STARTVOLTAGE = "Battery2VoltageAtStart";
	    public const string BATTERY1STARTCURRENT = "Battery1CurrentAtStart";
	    public const string BATTERY2STARTCURRENT = "Battery2CurrentAtStart";
	    public const string BATTERY1STARTRELCHARGE = "Battery1RelativeChargeAtStart";
	    public const string BATTERY2STARTRELCHARGE = "Battery2RelativeChargeAtStart";

	    /// <summary>
	    /// Current readings, without the AtStart suffix. BATTERYREMPERCENT, BATTERYREMMINUTES and
	    /// BATTERYTEMP carry no battery number.
	    /// </summary>
	    public const string BATTERYREMPERCENT = "BatteryRemainingPercent";
	    public const string BATTERYREMMINUTES = "BatteryRemainingMinutes";
	    public const string BATTERYTEMP = "BatteryTemperatureCelsius";
	    public const string BATTERY1TEMP = "Battery1TemperatureCelsius";
	    public const string BATTERY2TEMP = "Battery2TemperatureCelsius";
        /// <summary>
        /// These repeat the texts of BATTERY1STARTTEMP and BATTERY2STARTTEMP, so each pair names
        /// one key.
        /// </summary>
        public const string BATTERY1TEMPSTART = "Battery1TemperatureCelsiusAtStart";
        public const string BATTERY2TEMPSTART = "Battery2TemperatureCelsiusAtStart";
	    public const string BATTERY1EMPTYTIME = "Battery1TimeToEmpty";
	    public const string BATTERY2EMPTYTIME = "Battery2TimeToEmpty";
	    public const string BATTERY1VOLTAGE = "Battery1Voltage";
	    public const string BATTERY2VOLTAGE = "Battery2Voltage";
	    public const string BATTERY1CURRENT = "Battery1Current";
	    public const string BATTERY2CURRENT = "Battery2Current";
	    public const string BATTERY1CONNECTED = "Battery1Connected";
	    public const string BATTERY2CONNECTED = "Battery2Connected";

	    /// <summary>
	    /// Charge, cycle, capacity, design and serial keys, each given as a Battery1 and Battery2
	    /// pair.
	    /// </summary>
	    public const string BATTERY1RELCHARGE = "Battery1RelativeCharge";
	    public const string BATTERY2RELCHARGE = "Battery2RelativeCharge";
	    public const string BATTERY1CYCLECOUNT = "Battery1CycleCount";
	    public const string BATTERY2CYCLECOUNT = "Battery2CycleCount";
	    public const string BATTERY1DESIGNCAP = "Battery1DesignCapacity";
	    public const string BATTERY2DESIGNCAP = "Battery2DesignCapacity";
	    public const string BATTERY1DESIGNVOLTAGE = "Battery1DesignVoltage";
	    public const string BATTERY2DESIGNVOLTAGE = "Battery2DesignVoltage";
	    public const string BATTERY1FULLCAP = "Battery1FullCapacity";
	    public const string BATTERY2FULLCAP = "Battery2FullCapacity";
	    public const string BATTERY1REMCAP = "Battery1RemainingCapacity";
	    public const string BATTERY2REMCAP = "Battery2RemainingCapacity";
	    public const string BATTERY1SERIAL = "Battery1SerialNum";
	    public const string BATTERY2SERIAL = "Battery2SerialNum";

	    /// <summary>
	    /// Host identity keys; MAC and MAC_WIFI are kept as two separate key texts.
	    /// </summary>
	    public const string COMPUTERNAME = "ComputerName";
	    public const string OSVERSION = "OSVersion";
	    public const string MAC = "MAC";
	    public const string MAC_WIFI = "MAC_WIFI";
	    public const string SOMDISKERRORCOUNT = "SOMCheckDiskErrorCount";

	    /// <summary>
	    /// LIMIT is the only all-lowercase text in the class. CLIENT_ERROR, SIMULATOR_EVENT_MESSAGE
	    /// and WAIT_MESSAGE hold readable phrases rather than key names.
	    /// </summary>
	    public const string LIMIT = "limit";
	    public const string CLIENT_ERROR = "Malformed Statistics XML";
	    public const string SAPS_MANIKINSTATISTICS = "SAPS_ManikinStatistics";
        public const string SIMULATOR_EVENT_MESSAGE = "Simulator Hardware Statistics";
	    public const string WAIT_MESSAGE = "Please wait, processing statistics";
    }
}
