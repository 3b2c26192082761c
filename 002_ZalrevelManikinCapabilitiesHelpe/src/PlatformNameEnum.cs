namespace Zalrevel.ManikinCapabilitiesHelper
{
    /// <summary>
    /// The platform whose capabilities are asked for; ANY takes every platform's.
    /// </summary>
    public enum PlatformNameEnum
    {
        ANY,
    }
}
