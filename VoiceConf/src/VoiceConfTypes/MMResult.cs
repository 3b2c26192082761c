/*
 * Names the multimedia return codes so that native winmm and msacm results can be compared with
 * enum members instead of raw numbers.
 */
namespace VoiceConfTypes
{
    /// <summary>
    /// Windows multimedia (winmm/msacm) return codes, as offsets from BaseValuesConstants.
    /// </summary>
    public enum MMResult : uint
    {
        /// <summary>
        /// NOERROR through INVALPARAM count from 0 to 11 above MMSYSERR_BASE, so a successful call
        /// returns the base value itself.
        /// </summary>
        NOERROR = BaseValuesConstants.MMSYSERR_BASE,
        ERROR = BaseValuesConstants.MMSYSERR_BASE + 1,
        BADDEVICEID = BaseValuesConstants.MMSYSERR_BASE + 2,
        NOTENABLED = BaseValuesConstants.MMSYSERR_BASE + 3,
        ALLOCATED = BaseValuesConstants.MMSYSERR_BASE + 4,
        INVALHANDLE = BaseValuesConstants.MMSYSERR_BASE + 5,
        NODRIVER = BaseValuesConstants.MMSYSERR_BASE + 6,
        NOMEM = BaseValuesConstants.MMSYSERR_BASE + 7,
        NOTSUPPORTED = BaseValuesConstants.MMSYSERR_BASE + 8,
        BADERRNUM = BaseValuesConstants.MMSYSERR_BASE + 9,
        INVALFLAG = BaseValuesConstants.MMSYSERR_BASE + 10,
        INVALPARAM = BaseValuesConstants.MMSYSERR_BASE + 11,
        /// <summary>
        /// The three mixer codes count from MIXERR_BASE instead, so INVALIDLINE equals that base.
        /// </summary>
        INVALIDLINE = BaseValuesConstants.MIXERR_BASE + 0,
        INVALCONTROL = BaseValuesConstants.MIXERR_BASE + 1,
        INVALVALUE = BaseValuesConstants.MIXERR_BASE + 2
    }
}
