// Stand-in for NetDataLib (outside library): kind of client registered at the simulator server.
namespace NetDataLib
{
    public enum ClientType
    {
        Instructor,
        APM,
        VCA,
        DebriefingSystem,
        Executer,
        INSTRUCTOR,
        MONITOR,
        INSTRUCTOR_APPLICATION,
        MANIKIN_CONTROL_SOFTWARE,
        PATIENT_MONITOR,
        SAPS_AUTHOR,
    }
}
