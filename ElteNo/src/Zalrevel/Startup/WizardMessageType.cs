/*
 * Declares two message kinds: Generel with value 0 and Network with value 1.
 */
namespace Zalrevel.Startup
{
    public enum WizardMessageType
    {
        Generel,
        Network
    }
}
