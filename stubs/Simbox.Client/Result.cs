// Stands in for Simbox.Client.Result (outside library, the SimStore/Simbox cloud client):
// result of a store request.
namespace Simbox.Client
{
    public enum Result
    {
        OK,
        LICENSE_KEY_NOT_VALID,
        CLOCK_CHEAT_PREVENTION,
        NO_ACTIVATION_POINT,
        LICENSE_EXPIRED,
        LICENSE_KEY_FILE_PROBLEM,
        LICENSE_KEY_FIELD_NOT_VALIDATING,
        CLOCK_STOPPED,
        ScenarioLicenseAvailable,
        /// <summary>A practice file: it needs no licence.</summary>
        RES_FILE_IS_PRACTICE,
    }
}
