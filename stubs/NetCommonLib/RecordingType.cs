// Stands in for NetCommonLib.RecordingType (outside library): the kind of video recording the
// simulator server is set up for (its "recordingType" setting). The numbers are this stand-in's
// own; 0 is no recording.
namespace NetCommonLib
{
    public enum RecordingType
    {
        RECORDING_TYPE_CAMERA = 1,
        RECORDING_TYPE_SAPSRECORDER = 2
    }
}
