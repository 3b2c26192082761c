namespace Zalrevel.ManikinCapabilitiesHelper
{
    /// <summary>
    /// Hardware feature groups a simulator can have beyond its manikin type.
    /// </summary>
    public enum SimulatorFeaturesEnum
    {
        FetalPackageFeatureFlag,
    }
}
