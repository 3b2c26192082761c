namespace Zalrevel.ManikinCapabilitiesHelper
{
    /// <summary>Hardware feature groups a simulator can have besides its manikin type.</summary>
    public enum SimulatorFeaturesEnum
    {
        FetalPackageFeatureFlag
    }
}
