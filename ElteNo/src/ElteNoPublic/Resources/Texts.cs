/*
 * Fixed English messages returned by static properties, each giving the same literal on every
 * access. Texts with {0} or {1} are format strings whose placeholders the caller fills with
 * string.Format.
 */
namespace ElteNoPublic.Resources
{
    /// <summary>
    /// Texts the start-up wizard shares with the other programs (English; formats take the
    /// arguments their callers give).
    /// </summary>
    public static class Texts
    {
        public static string Format_FeatureInstallationNotFound => "Feature installation not found: {0}";
        public static string Format_RemoteLLEAPMustBeUpdated => "The remote application must be updated to version {0}.";
        public static string License_ConnectingToARemoteSessionViewer => "A licence is needed to connect to a remote Session Viewer.";
        public static string License_ConnectingToASimViewServer => "A licence is needed to connect to a SimView server.";
        public static string License_ConnectingToUnlic => "The simulator runs an unlicensed session: it cannot be joined.";
        public static string License_ConnectingUnlicToLicSession => "This computer has no licence: it cannot join a licensed session.";
        public static string SessionViewer => "Session Viewer";
        public static string SimViewServer => "SimView server";
        public static string SimulatorConnectedRestartNow => "The simulator is connected. Restart now.";
        /// <summary>
        /// One placeholder: formatting with "Session Viewer" gives "Remote Session Viewer".
        /// </summary>
        public static string SubTitle_RemoteDebrief => "Remote {0}";
        /// <summary>
        /// Two placeholders filled in argument order: {0} opens the sentence and {1} follows
        /// "connect to".
        /// </summary>
        public static string Wlan_NotAllowedToConnect2 => "{0} is not allowed to connect to {1} over a wireless network.";
    }
}
