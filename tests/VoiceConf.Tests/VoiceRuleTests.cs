/*
 * Checks how a VcaServiceItem turns its fields into TXT records and reads them back, without any
 * network. It also checks two VoiceManager rules on station A of the shared fixture: how channel
 * numbers are given out and released, and when a channel attendee counts as updated.
 */
using System.Collections.Generic;
using System.Linq;
using NetDataLib;
using VoiceConfTypes;
using Xunit;

namespace VoiceConf.Tests
{
    public class VcaServiceItemTests
    {
        [Fact]
        public void TxtRecordsRoundTripAndSkipChannelsWithoutValidStatus()
        {
            var item = new VcaServiceItem { Sender = "station", VcaType = "Instructor", Channels = new[] { new ChannelStatus { mName = "ch", mStatus = 1 } } };
            item.AddConnectBack("127.0.0.1");
            Dictionary<string, string> records = item.Records;
            // ch_cnt now claims three channels, and ch1 has a bad name and status 300, so only the
            // original "ch" with status 1 survives the copy.
            records["ch_cnt"] = "3";
            records["ch1"] = "bad";
            records["ch1status"] = "300";

            // The copy is built from the records alone, so every field it shows comes from parsing
            // them.
            var copy = new VcaServiceItem { Records = records };

            Assert.Equal("station", copy.Sender);
            Assert.Equal("Instructor", copy.VcaType);
            Assert.Equal(new[] { "ch" }, copy.Channels.Select(c => c.mName));
            Assert.Equal(1, copy.Channels[0].mStatus);
            Assert.Equal(new[] { "127.0.0.1" }, copy.ConnectBackTo);
        }

        [Fact]
        public void TxtRecordsWithoutTextVersionAreRejectedWhole()
        {
            var item = new VcaServiceItem { Sender = "kept", VcaType = "Manikin" };

            // These records have no text-version entry, so the whole set is ignored and the values
            // already set stay.
            item.Records = new Dictionary<string, string> { { "src", "other" }, { "type", "Instructor" }, { "ch_cnt", "0" } };

            Assert.Equal("kept", item.Sender);
            Assert.Equal("Manikin", item.VcaType);
        }
    }

    [Collection("voice stations")]
    public class VoiceManagerRuleTests
    {
        /// <summary>
        /// vm is the shared station A, so each test must release the channel numbers and channels
        /// it takes.
        /// </summary>
        readonly VoiceManager vm;

        public VoiceManagerRuleTests(VoiceStations stations)
        {
            vm = stations.A;
        }

        [Fact]
        public void ChannelNumbersRunOutAfterEightAndAReleasedOneIsGivenAgain()
        {
            var taken = new List<int>();
            try
            {
                int n;
                // Numbers come out lowest-free first, 0 to MAXCHANNELS−1, until -1 marks that none
                // are left.
                while ((n = vm.GetFirstAvailableChannelNumber()) >= 0)
                    taken.Add(n);
                Assert.Equal(Enumerable.Range(0, VoiceManager.MAXCHANNELS), taken);
                Assert.Equal(-1, vm.PeekFirstAvailableChannelNumber());

                vm.ReleaseChannelNumber(3);
                taken.Remove(3);
                // After 3 is released it is the only free number, so it is handed out again.
                Assert.Equal(3, vm.GetFirstAvailableChannelNumber());
                taken.Add(3);
            }
            finally
            {
                // Every number still taken is released, so later tests start with all of them
                // free.
                taken.ForEach(vm.ReleaseChannelNumber);
            }
        }

        [Fact]
        public void AttendeeIsUpdatedOnlyWhenNewOrItsStatusChanges()
        {
            vm.addChannel("rules", new Dictionary<string, Attendee>());
            try
            {
                Assert.True(vm.updateChannelAttendee("rules", "Peer", 1, "Instructor", "127.0.0.1", "test"));
                // Names are compared without case, so "peer" with an unchanged status is no
                // update, while "PEER" with status 0 is one. The channel ends up with a single
                // key, "peer", which is offline.
                Assert.False(vm.updateChannelAttendee("rules", "peer", 1, "Instructor", "127.0.0.1", "test"));
                Assert.True(vm.updateChannelAttendee("rules", "PEER", 0, "Instructor", "127.0.0.1", "test"));
                Assert.False(vm.updateChannelAttendee("no such channel", "peer", 1, "Instructor", "127.0.0.1", "test"));
                Assert.Equal(new[] { "peer" }, vm.getChannels()["rules"].Keys);
                Assert.False(vm.getChannels()["rules"]["peer"].isOnline());
            }
            finally
            {
                vm.removePrivateChannel("rules", -1);
            }
        }
    }
}
