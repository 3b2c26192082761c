/*
 * Declares an execution-mode enum and a parameterless delegate type that returns bool.
 */
using Zalrevel.Startup;

namespace Zalrevel.Startup
{
    public enum ExecutionMode { UNDEFINED, AUTO, MANUAL, ONGOINGSESSIONDETECTED }

    public delegate bool StartApplicationDelegate();
}
