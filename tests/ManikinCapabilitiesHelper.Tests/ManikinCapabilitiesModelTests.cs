using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using Xunit;
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace Zalrevel.ManikinCapabilitiesHelper.Tests
{
    /// <summary>
    /// The capabilities model over the data the capabilities library ships (ManikinCapabilities.xml,
    /// copied beside the tests), as the start-up wizard's configuration and fetal steps, the sound
    /// pane's slider and the session manager's infant and child groups ask it.
    /// </summary>
    public class ManikinCapabilitiesModelTests
    {
        [Fact]
        public void ConfigurationResponsesRangesGroupsAndHardwareGroupsComeFromTheCapabilitiesData()
        {
            ManikinCapabilitiesModel model = ManikinCapabilitiesModel.get();

            Assert.Equal(new[] { "Zalrevel.Response.Config.Currency" }, model.GetConfigurationResponses(ManikinNameEnum.BLS_LJSimManikin));
            Assert.Empty(model.GetConfigurationResponses(ManikinNameEnum.SimBaby));

            ResponseRange range = model.GetRange(AllResponsesEnum.ZalrevelResponseBloodPressureKorotkoffVolume, default(PlatformNameEnum), ManikinNameEnum.SimMan3G);
            Assert.Equal(0, range.Min);
            Assert.Equal(9, range.Max);
            Assert.Equal(0, model.GetRange(AllResponsesEnum.ZalrevelResponseBloodPressureKorotkoffVolume, PlatformNameEnum.ANY, ManikinNameEnum.QCPR2).Max);

            Assert.Contains(ManikinNameEnum.SimBaby, model.GetGroup("Infant"));
            Assert.DoesNotContain(ManikinNameEnum.SimBaby, model.GetGroup("Child"));

            Assert.True(model.HasHwFeatureGroup(SimulatorFeaturesEnum.FetalPackageFeatureFlag));
        }
    }
}
