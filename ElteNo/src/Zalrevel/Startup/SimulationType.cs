/*
 * Lists four simulation types: manual, automatic, scheduled and saved.
 */
using ElteNoPublic;

namespace Zalrevel.Startup
{
    public enum SimulationType
    {
        Manual,
        Automatic,
        Scheduled,
        Saved
    }
}
