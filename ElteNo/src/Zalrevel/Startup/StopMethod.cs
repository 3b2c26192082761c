/*
 * Nine stop values, implicitly numbered 0 to 8 in declaration order.
 */
namespace Zalrevel.Startup
{
    public enum StopMethod
    {
        Back,
        Next,
        Close,
        Aborted,
        Forced,
        Interrupted,
        ExitWizard,
        Closing,
        BackButton
    }
}
