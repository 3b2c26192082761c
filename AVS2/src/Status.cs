/*
 * Defines the status and warning data the client reads from the viewer, plus the shared enums and
 * warning identifiers. SimViewStatus carries device states, warnings and recording and simulation
 * flags. LaunchSessionViewer inspects Warnings[0] to tell whether the debriefing system is lost.
 * NotificationType maps each known warning Guid to a NotificationTypeEnum value, and any other id
 * maps to None.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AVS2
{
    [Serializable()]
    public class DeviceStatus
    {
        [DataMember(Order = 1)]
        public Guid Id { get; set; }

        [DataMember(Order = 2)]
        public string Name { get; set; }

        [DataMember(Order = 3)]
        public string Message { get; set; }
    }

    /// <summary>
    /// Id is compared against the NotificationType Guids, as GetNameFromId and LaunchSessionViewer
    /// do.
    /// </summary>
    [Serializable()]
    public class Warning
    {
        [DataMember(Order = 1)]
        public Guid Id { get; set; }

        [DataMember(Order = 2)]
        public string Message { get; set; }
    }

    [Serializable()]
    public class SimViewStatus
    {
        /// <summary>
        /// Both lists start empty, so code such as status.Warnings.Count works on a freshly built
        /// status.
        /// </summary>
        public SimViewStatus()
        {
            Devices = new List<DeviceStatus>();
            Warnings = new List<Warning>();
        }

        [DataMember(Order = 1)]
        public List<DeviceStatus> Devices { get; set; }

        [DataMember(Order = 2)]
        public List<Warning> Warnings { get; set; }

        [DataMember(Order = 3)]
        public Guid SimulationId { get; set; }

        [DataMember(Order = 4)]
        public Guid CallerId { get; set; }

        /// <summary>
        /// Recording time in milliseconds as a double; for example, 90000 means one and a half
        /// minutes.
        /// </summary>
        [DataMember(Order = 5)]
        public double ElapsedRecordingTimeMilliseconds { get; set; }

        [DataMember(Order = 6)]
        public bool IsRecording { get; set; }

        [DataMember(Order = 7)]
        public bool IsSimulationRunning { get; set; }

        [DataMember(Order = 8)]
        public DateTime Created { get; set; }

        [DataMember(Order = 9)]
        public bool IsSessionSaved { get; set; }

        [DataMember(Order = 10)]
        public bool IsInitializing { get; set; }
    }

    /// <summary>
    /// Carries only the recording flag, a reduced form of SimViewStatus.
    /// </summary>
    public class SimViewStatusSummary
    {
        [DataMember(Order = 1)]
        public bool IsRecording { get; set; }      
    }

    /// <summary>
    /// Kinds of command stored in LastCommand.LastCommandEnum, where None is the default.
    /// </summary>
    internal enum LastCommandEnum
    {
        None,
        Connect2Server,
        InitSession,
        CloseSession,
        Connect,
        Disconnect,
        RecordingCommand,
        Debrief,
        AddFile,
        AddFiles,
        ImportVideoSession,
        GetInitialStatus,
        GetStatus
    }

    /// <summary>
    /// Passed to Client.GetStatus and kept in RequestState.Filter; LaunchSessionViewer polls with
    /// None.
    /// </summary>
    public enum FilterType { None, ErrorsOnly }



    public enum AlertType
    {
        Infomation,
        Warning,
        Error
    }

    /// <summary>
    /// Has a fourth level, Critical, beyond the three AlertType values.
    /// </summary>
    public enum AlertSeverity
    {
        Information,
        Warning,
        Error,
        Critical
    }

    /// <summary>
    /// Pairs a Warning with an id, a note, a type, a severity and an acknowledgement flag.
    /// </summary>
    public class TCAlert
    {
        public long ID { get; set; }
        public string Note { get; set; }
        public AlertType Type { get; set; }
        public bool IsAcknowledged { get; set; }
        public AlertSeverity Severity { get; set; }
        public Warning Warning { get; set; }
    }

    public static class NotificationType
    {
        public static Guid CudaMissingIncompatible = new Guid("2037B530-6195-11E3-949A-0800200C9A66");
        public static Guid CudaDriverTooOld = new Guid("47A9F970-6195-11E3-949A-0800200C9A66");
        public static Guid RunningLowOnDiskSpace = new Guid("57A43ED0-6195-11E3-949A-0800200C9A66");
        public static Guid DebriefingSystemLost = new Guid("56BEADD2-6195-11E3-949A-0800200C9A66");
        public static Guid FeatureNotSupported = new Guid("984F503F-6195-11E3-949A-0800200C9A66");
        public static Guid DeviceError = new Guid("0CB2E103-6195-11E3-949A-0800200C9A66");
        public static Guid SimulationNotSaved = new Guid("11570FDD-6195-11E3-949A-0800200C9A66");
        public static Guid DebriefingSystemInterrupted = new Guid("B8022846-6195-11E3-949A-0800200C9A66");

        /// <summary>
        /// Checks the known ids in order and returns the first match, comparing lower-case string
        /// forms, which agrees with Guid equality. For example, NotificationType.DeviceError gives
        /// NotificationTypeEnum.DeviceError.
        /// </summary>
        public static NotificationTypeEnum GetNameFromId(Guid Id)
        {
            if (Id.ToString().ToLowerInvariant() == NotificationType.CudaMissingIncompatible.ToString().ToLowerInvariant())
            {
                return NotificationTypeEnum.CudaMissingIncompatible;
            }
            else if (Id.ToString().ToLowerInvariant() == NotificationType.CudaDriverTooOld.ToString().ToLowerInvariant())
            {
                return NotificationTypeEnum.CudaDriverTooOld;
            }
            else if (Id.ToString().ToLowerInvariant() == NotificationType.RunningLowOnDiskSpace.ToString().ToLowerInvariant())
            {
                return NotificationTypeEnum.RunningLowOnDiskSpace;
            }
            else if (Id.ToString().ToLowerInvariant() == NotificationType.DebriefingSystemLost.ToString().ToLowerInvariant())
            {
                return NotificationTypeEnum.DebriefingSystemLost;
            }
            else if (Id.ToString().ToLowerInvariant() == NotificationType.FeatureNotSupported.ToString().ToLowerInvariant())
            {
                return NotificationTypeEnum.FeatureNotSupported;
            }
            else if (Id.ToString().ToLowerInvariant() == NotificationType.DeviceError.ToString().ToLowerInvariant())
            {
                return NotificationTypeEnum.DeviceError;
            }
            else if (Id.ToString().ToLowerInvariant() == NotificationType.SimulationNotSaved.ToString().ToLowerInvariant())
            {
                return NotificationTypeEnum.SimulationNotSaved;
            }
            else if (Id.ToString().ToLowerInvariant() == NotificationType.DebriefingSystemInterrupted.ToString().ToLowerInvariant())
            {
                return NotificationTypeEnum.DebriefingSystemInterrupted;
            }
            // Any id not listed above, Guid.Empty included, maps to None.
            return NotificationTypeEnum.None;
        }
    }


    /// <summary>
    /// Each value matches a NotificationType field of the same name one to one, plus None for
    /// unrecognised ids.
    /// </summary>
    public enum NotificationTypeEnum
    {
        None,
        CudaMissingIncompatible,
        CudaDriverTooOld,
        RunningLowOnDiskSpace,
        DebriefingSystemLost,
        FeatureNotSupported,
        DeviceError,
        SimulationNotSaved,
        DebriefingSystemInterrupted
    }
}
