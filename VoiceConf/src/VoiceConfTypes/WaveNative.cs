/*
 * Collects Windows multimedia and Audio Compression Manager constants as compile-time const
 * fields. They sit in four classes with no access modifier, so they are internal to this assembly.
 * The sets are error code bases and ACM string lengths, wave format tags, acmMetrics selectors and
 * format enumeration flags. Nothing here runs; each use is replaced by its value when the
 * referencing code compiles.
 */
namespace VoiceConfTypes
{
    #region WMM

    /// <summary>
    /// Groups two unrelated sets: error-number bases and character lengths.
    /// </summary>
    class BaseValuesConstants
    {
        /// <summary>
        /// Error codes of each family are its base plus an offset, so a wave error with offset 1 is
        /// 32 + 1 = 33 and a mixer error with offset 2 is 1026. The general family starts at 0.
        /// </summary>
        public const int MMSYSERR_BASE = 0;
        public const int WAVERR_BASE = 32;
        public const int MIXERR_BASE = 1024;
        /// <summary>
        /// Character counts of fixed-length name fields in ACM driver details. A managed struct
        /// marshaling those fields must use the same SizeConst, or every later field lands at the
        /// wrong offset.
        /// </summary>
        public const int ACMDRIVERDETAILS_SHORTNAME_CHARS = 32;
        public const int ACMDRIVERDETAILS_LONGNAME_CHARS = 128;
        public const int ACMDRIVERDETAILS_COPYRIGHT_CHARS = 80;
        public const int ACMDRIVERDETAILS_LICENSING_CHARS = 128;
        public const int ACMDRIVERDETAILS_FEATURES_CHARS = 512;
    }

    /// <summary>
    /// Values for the 16-bit wFormatTag field of a WAVEFORMATEX header. All fit in 16 bits (the
    /// largest is 0x2000 = 8192), so each converts implicitly to ushort or short as a constant.
    /// Comparing against such a field promotes it to int without a cast.
    /// </summary>
    class wFormatTagID
    {
        public const int WAVE_FORMAT_UNKNOWN = 0;
        public const int WAVE_FORMAT_ADPCM = 2;
        public const int WAVE_FORMAT_IEEE_FLOAT = 3;
        public const int WAVE_FORMAT_VSELP = 4; /* Compaq Computer Corp. */
        public const int WAVE_FORMAT_IBM_CVSD = 5;
        public const int WAVE_FORMAT_ALAW = 6;
        public const int WAVE_FORMAT_MULAW = 7;
        public const int WAVE_FORMAT_DTS = 8;
        public const int WAVE_FORMAT_DRM = 9;
        /// <summary>
        /// Entries up to 9 are written in decimal and the rest in hex, so 0x0010 is 16, not 10.
        /// </summary>
        public const int WAVE_FORMAT_OKI_ADPCM = 0x0010;
        public const int WAVE_FORMAT_DVI_ADPCM = 0x0011;
        /// <summary>
        /// An alias with the same value as WAVE_FORMAT_DVI_ADPCM, 0x0011 = 17. A switch cannot use
        /// both as case labels, since duplicate case values do not compile, and a lookup from value
        /// to name cannot tell them apart.
        /// </summary>
        public const int WAVE_FORMAT_IMA_ADPCM = (WAVE_FORMAT_DVI_ADPCM); /*  Duplicate */
        public const int WAVE_FORMAT_MEDIASPACE_ADPCM = 0x0012;
        public const int WAVE_FORMAT_SIERRA_ADPCM = 0x0013;
        public const int WAVE_FORMAT_G723_ADPCM = 0x0014;
        public const int WAVE_FORMAT_DIGISTD = 0x0015;
        public const int WAVE_FORMAT_DIGIFIX = 0x0016;
        public const int WAVE_FORMAT_DIALOGIC_OKI_ADPCM = 0x0017;
        public const int WAVE_FORMAT_MEDIAVISION_ADPCM = 0x0018;
        public const int WAVE_FORMAT_CU_CODEC = 0x0019;
        public const int WAVE_FORMAT_YAMAHA_ADPCM = 0x0020;
        public const int WAVE_FORMAT_SONARC = 0x0021;
        public const int WAVE_FORMAT_DSPGROUP_TRUESPEECH = 0x0022;
        public const int WAVE_FORMAT_ECHOSC1 = 0x0023;
        public const int WAVE_FORMAT_AUDIOFILE_AF36 = 0x0024;
        public const int WAVE_FORMAT_APTX = 0x0025;
        public const int WAVE_FORMAT_AUDIOFILE_AF10 = 0x0026;
        public const int WAVE_FORMAT_PROSODY_1612 = 0x0027;
        public const int WAVE_FORMAT_LRC = 0x0028;
        public const int WAVE_FORMAT_DOLBY_AC2 = 0x0030;
        public const int WAVE_FORMAT_GSM610 = 0x0031;
        public const int WAVE_FORMAT_MSNAUDIO = 0x0032;
        public const int WAVE_FORMAT_ANTEX_ADPCME = 0x0033;
        public const int WAVE_FORMAT_CONTROL_RES_VQLPC = 0x0034;
        public const int WAVE_FORMAT_DIGIREAL = 0x0035;
        public const int WAVE_FORMAT_DIGIADPCM = 0x0036;
        public const int WAVE_FORMAT_CONTROL_RES_CR10 = 0x0037;
        public const int WAVE_FORMAT_NMS_VBXADPCM = 0x0038;
        public const int WAVE_FORMAT_CS_IMAADPCM = 0x0039;
        public const int WAVE_FORMAT_ECHOSC3 = 0x003A;
        public const int WAVE_FORMAT_ROCKWELL_ADPCM = 0x003B;
        public const int WAVE_FORMAT_ROCKWELL_DIGITALK = 0x003C;
        public const int WAVE_FORMAT_XEBEC = 0x003D;
        public const int WAVE_FORMAT_G721_ADPCM = 0x0040;
        public const int WAVE_FORMAT_G728_CELP = 0x0041;
        public const int WAVE_FORMAT_MSG723 = 0x0042;
        public const int WAVE_FORMAT_MPEG = 0x0050;
        public const int WAVE_FORMAT_RT24 = 0x0052;
        public const int WAVE_FORMAT_PAC = 0x0053;
        public const int WAVE_FORMAT_MPEGLAYER3 = 0x0055;
        public const int WAVE_FORMAT_LUCENT_G723 = 0x0059;
        public const int WAVE_FORMAT_CIRRUS = 0x0060;
        public const int WAVE_FORMAT_ESPCM = 0x0061;
        public const int WAVE_FORMAT_VOXWARE = 0x0062;
        public const int WAVE_FORMAT_CANOPUS_ATRAC = 0x0063;
        public const int WAVE_FORMAT_G726_ADPCM = 0x0064;
        public const int WAVE_FORMAT_G722_ADPCM = 0x0065;
        public const int WAVE_FORMAT_DSAT_DISPLAY = 0x0067;
        public const int WAVE_FORMAT_VOXWARE_BYTE_ALIGNED = 0x0069;
        public const int WAVE_FORMAT_VOXWARE_AC8 = 0x0070;
        public const int WAVE_FORMAT_VOXWARE_AC10 = 0x0071;
        public const int WAVE_FORMAT_VOXWARE_AC16 = 0x0072;
        public const int WAVE_FORMAT_VOXWARE_AC20 = 0x0073;
        public const int WAVE_FORMAT_VOXWARE_RT24 = 0x0074;
        public const int WAVE_FORMAT_VOXWARE_RT29 = 0x0075;
        public const int WAVE_FORMAT_VOXWARE_RT29HW = 0x0076;
        public const int WAVE_FORMAT_VOXWARE_VR12 = 0x0077;
        public const int WAVE_FORMAT_VOXWARE_VR18 = 0x0078;
        public const int WAVE_FORMAT_VOXWARE_TQ40 = 0x0079;
        public const int WAVE_FORMAT_SOFTSOUND = 0x0080;
        public const int WAVE_FORMAT_VOXWARE_TQ60 = 0x0081;
        public const int WAVE_FORMAT_MSRT24 = 0x0082;
        public const int WAVE_FORMAT_G729A = 0x0083;
        public const int WAVE_FORMAT_MVI_MVI2 = 0x0084;
        public const int WAVE_FORMAT_DF_G726 = 0x0085;
        public const int WAVE_FORMAT_DF_GSM610 = 0x0086;
        public const int WAVE_FORMAT_ISIAUDIO = 0x0088;
        public const int WAVE_FORMAT_ONLIVE = 0x0089;
        public const int WAVE_FORMAT_SBC24 = 0x0091;
        public const int WAVE_FORMAT_DOLBY_AC3_SPDIF = 0x0092;
        public const int WAVE_FORMAT_MEDIASONIC_G723 = 0x0093;
        public const int WAVE_FORMAT_PROSODY_8KBPS = 0x0094;
        public const int WAVE_FORMAT_ZYXEL_ADPCM = 0x0097;
        public const int WAVE_FORMAT_PHILIPS_LPCBB = 0x0098;
        public const int WAVE_FORMAT_PACKED = 0x0099;
        public const int WAVE_FORMAT_MALDEN_PHONYTALK = 0x00A0;
        public const int WAVE_FORMAT_RHETOREX_ADPCM = 0x0100;
        public const int WAVE_FORMAT_IRAT = 0x0101;
        public const int WAVE_FORMAT_VIVO_G723 = 0x0111;
        public const int WAVE_FORMAT_VIVO_SIREN = 0x0112;
        public const int WAVE_FORMAT_DIGITAL_G723 = 0x0123;
        public const int WAVE_FORMAT_SANYO_LD_ADPCM = 0x0125;
        public const int WAVE_FORMAT_SIPROLAB_ACEPLNET = 0x0130;
        public const int WAVE_FORMAT_SIPROLAB_ACELP4800 = 0x0131;
        public const int WAVE_FORMAT_SIPROLAB_ACELP8V3 = 0x0132;
        public const int WAVE_FORMAT_SIPROLAB_G729 = 0x0133;
        public const int WAVE_FORMAT_SIPROLAB_G729A = 0x0134;
        public const int WAVE_FORMAT_SIPROLAB_KELVIN = 0x0135;
        public const int WAVE_FORMAT_G726ADPCM = 0x0140;
        public const int WAVE_FORMAT_QUALCOMM_PUREVOICE = 0x0150;
        public const int WAVE_FORMAT_QUALCOMM_HALFRATE = 0x0151;
        public const int WAVE_FORMAT_TUBGSM = 0x0155;
        public const int WAVE_FORMAT_MSAUDIO1 = 0x0160;
        public const int WAVE_FORMAT_UNISYS_NAP_ADPCM = 0x0170;
        public const int WAVE_FORMAT_UNISYS_NAP_ULAW = 0x0171;
        public const int WAVE_FORMAT_UNISYS_NAP_ALAW = 0x0172;
        public const int WAVE_FORMAT_UNISYS_NAP_16K = 0x0173;
        public const int WAVE_FORMAT_CREATIVE_ADPCM = 0x0200;
        public const int WAVE_FORMAT_CREATIVE_FASTSPEECH8 = 0x0202;
        public const int WAVE_FORMAT_CREATIVE_FASTSPEECH10 = 0x0203;
        public const int WAVE_FORMAT_UHER_ADPCM = 0x0210;
        public const int WAVE_FORMAT_QUARTERDECK = 0x0220;
        public const int WAVE_FORMAT_ILINK_VC = 0x0230;
        public const int WAVE_FORMAT_RAW_SPORT = 0x0240;
        public const int WAVE_FORMAT_ESST_AC3 = 0x0241;
        public const int WAVE_FORMAT_IPI_HSX = 0x0250;
        public const int WAVE_FORMAT_IPI_RPELP = 0x0251;
        public const int WAVE_FORMAT_CS2 = 0x0260;
        public const int WAVE_FORMAT_SONY_SCX = 0x0270;
        public const int WAVE_FORMAT_FM_TOWNS_SND = 0x0300;
        public const int WAVE_FORMAT_BTV_DIGITAL = 0x0400;
        public const int WAVE_FORMAT_QDESIGN_MUSIC = 0x0450;
        public const int WAVE_FORMAT_VME_VMPCM = 0x0680;
        public const int WAVE_FORMAT_TPC = 0x0681;
        /// <summary>
        /// The upper entries jump by large gaps, from 0x1000 = 4096 up to 0x2000 = 8192, so an
        /// array indexed directly by tag would need 8193 slots.
        /// </summary>
        public const int WAVE_FORMAT_OLIGSM = 0x1000;
        public const int WAVE_FORMAT_OLIADPCM = 0x1001;
        public const int WAVE_FORMAT_OLICELP = 0x1002;
        public const int WAVE_FORMAT_OLISBC = 0x1003;
        public const int WAVE_FORMAT_OLIOPR = 0x1004;
        public const int WAVE_FORMAT_LH_CODEC = 0x1100;
        public const int WAVE_FORMAT_NORRIS = 0x1400;
        public const int WAVE_FORMAT_SOUNDSPACE_MUSICOMPRESS = 0x1500;
        public const int WAVE_FORMAT_DVM = 0x2000;
    }

    /// <summary>
    /// Selectors for the metric argument of acmMetrics, one query per value. They are plain
    /// numbers, not bits: OR-ing COUNT_DRIVERS (1) with COUNT_CODECS (2) yields 3, which is
    /// COUNT_CONVERTERS.
    /// </summary>
    class uMetricValues
    {
        public const int ACM_METRIC_COUNT_DRIVERS = 1;
        public const int ACM_METRIC_COUNT_CODECS = 2;
        public const int ACM_METRIC_COUNT_CONVERTERS = 3;
        public const int ACM_METRIC_COUNT_FILTERS = 4;
        public const int ACM_METRIC_COUNT_DISABLED = 5;
        public const int ACM_METRIC_COUNT_HARDWARE = 6;
        /// <summary>
        /// The LOCAL counts sit in their own range, 20 to 24, apart from the overall counts at 1 to
        /// 6.
        /// </summary>
        public const int ACM_METRIC_COUNT_LOCAL_DRIVERS = 20;
        public const int ACM_METRIC_COUNT_LOCAL_CODECS = 21;
        public const int ACM_METRIC_COUNT_LOCAL_CONVERTERS = 22;
        public const int ACM_METRIC_COUNT_LOCAL_FILTERS = 23;
        public const int ACM_METRIC_COUNT_LOCAL_DISABLED = 24;
        /// <summary>
        /// Further groups start at 30, 50 and 100, for hardware wave devices, maximum sizes and
        /// per-driver values as named.
        /// </summary>
        public const int ACM_METRIC_HARDWARE_WAVE_INPUT = 30;
        public const int ACM_METRIC_HARDWARE_WAVE_OUTPUT = 31;
        public const int ACM_METRIC_MAX_SIZE_FORMAT = 50;
        public const int ACM_METRIC_MAX_SIZE_FILTER = 51;
        public const int ACM_METRIC_DRIVER_SUPPORT = 100;
        public const int ACM_METRIC_DRIVER_PRIORITY = 101;
    }

    /// <summary>
    /// Unlike the metric selectors, each value is a single bit in the upper 16 bits of a 32-bit
    /// word, so they combine with OR and are tested with AND. For example, WFORMATTAG | NCHANNELS
    /// is 0x00030000, and (flags &amp; INPUT) != 0 checks for INPUT.
    /// </summary>
    class acmFormatEnumFlags
    {
        /// <summary>
        /// Typed uint so combinations stay unsigned. The highest, OUTPUT at 0x01000000, would still
        /// fit in int, but mixing int and uint operands in an OR widens the result to long.
        /// </summary>
        public const uint ACM_FORMATENUMF_WFORMATTAG = 0x00010000;
        public const uint ACM_FORMATENUMF_NCHANNELS = 0x00020000;
        public const uint ACM_FORMATENUMF_NSAMPLESPERSEC = 0x00040000;
        public const uint ACM_FORMATENUMF_WBITSPERSAMPLE = 0x00080000;
        public const uint ACM_FORMATENUMF_CONVERT = 0x00100000;
        public const uint ACM_FORMATENUMF_SUGGEST = 0x00200000;
        public const uint ACM_FORMATENUMF_HARDWARE = 0x00400000;
        public const uint ACM_FORMATENUMF_INPUT = 0x00800000;
        public const uint ACM_FORMATENUMF_OUTPUT = 0x01000000;
    }
    #endregion
}
