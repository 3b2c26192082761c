using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using Xunit;
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace Zalrevel.ManikinCapabilitiesHelper.Tests
{
    /// <summary>
    /// The capabilities model over the data of ManikinCapabilities.xml (beside the tests), as the
    /// start-up wizard's configuration and fetal steps and the sound pane's slider ask it.
    /// </summary>
    public class ManikinCapabilitiesModelTests
    {
        [Fact]
        public void ConfigurationResponsesRangesAndHardwareGroupsComeFromTheCapabilitiesData()
        {
            ManikinCapabilitiesModel model = ManikinCapabilitiesModel.get();

            Assert.Equal(new[] { "Zalrevel.Response.Config.UpperPortBleeding", "Zalrevel.Response.Config.LowerPortBleeding" },
                model.GetConfigurationResponses(ManikinNameEnum.ALS_EVT_SimManikin));
            Assert.Empty(model.GetConfigurationResponses(ManikinNameEnum.SimBaby));

            ResponseRange range = model.GetRange(AllResponsesEnum.ZalrevelResponseBloodPressureKorotkoffVolume, default(PlatformNameEnum), ManikinNameEnum.ALS_EVT_SimManikin);
            Assert.Equal(0, range.Min);
            Assert.Equal(9, range.Max);
            Assert.Equal(0, model.GetRange(AllResponsesEnum.ZalrevelResponseBloodPressureKorotkoffVolume, PlatformNameEnum.ANY, ManikinNameEnum.SimBaby).Max);

            Assert.True(model.HasHwFeatureGroup(SimulatorFeaturesEnum.FetalPackageFeatureFlag));
        }
    }
}
