/*
 * Checks that Messenger routes a published message to subscribers by its type, and that a
 * LicenseManager holding no licences grants only the one unlicensed feature and lets patients and
 * scenarios through only when they need no licence.
 */
using System.Collections.Generic;
using Xunit;

namespace ObsaVex.Tests
{
    public class MessengerAndLicenceTests
    {
        private class ScenarioSelected
        {
            public string Name;
        }

        private class Listener
        {
            public readonly List<string> Received = new List<string>();
            public void On(ScenarioSelected message) { Received.Add(message.Name); }
        }

        [Fact]
        public void PublishReachesTheSubscriberOfItsType()
        {
            Listener listener = new Listener();
            Messenger.Subscribe<ScenarioSelected>(listener.On);

            Assert.True(Messenger.Publish(new ScenarioSelected { Name = "Chest pain" }));
            Assert.Equal(new[] { "Chest pain" }, listener.Received);
            // No handler is subscribed for double, so publishing 42.0 reaches nobody and returns
            // false.
            Assert.False(Messenger.Publish(42.0));
            // KeepAlive holds the listener reachable up to this point of the method.
            System.GC.KeepAlive(listener);
        }

        /// <summary>
        /// The licence library's stand-in has no licence package. The patient monitor's LinkBox
        /// feature is the one the code grants without a licence.
        /// </summary>
        [Fact]
        public void WithoutLicencesNoFeatureIsOnAndOnlyUnlicensedPatientsPass()
        {
            LicenseManager licences = new LicenseManager(false);

            Assert.Equal(LicenseType.None, licences.LicenseType);
            foreach (FeatureEnum feature in System.Enum.GetValues(typeof(FeatureEnum)))
            {
                Assert.Equal(feature == FeatureEnum.PatientMonitorConnectToLinkBox, licences.HasFeature(feature));
            }
            Assert.Equal("No licenses found.", licences.GetLicenseInformation());
            Assert.Empty(licences.GetNotActivatedLicenses());

            // A patient whose licence name is empty passes; a named licence or null is refused,
            // since no licences are held.
            Assert.True(LicenseManager.HasLicenseForPatient("", "p1"));
            Assert.False(LicenseManager.HasLicenseForPatient("IA_FULL", "p1"));
            Assert.False(LicenseManager.HasLicenseForPatient(null, "p1"));
            Assert.False(LicenseManager.HasLicenseForScenario("Locked.esce"));
        }
    }
}
