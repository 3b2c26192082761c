using System.Linq;
using Xunit;

namespace InstructorApplication.Tests
{
    public class VcaTests
    {
        [Fact]
        public void SetupMessageComesBackFromTheTextOfTwoMessages()
        {
            var setup = new VcaMessage("Setup", "0");
            setup.Parameters["Mode"] = "IA";
            setup.Parameters["Host"] = "station1";
            setup.Parameters["IP"] = "127.0.0.1";

            // One read from the pipe may hold several messages back to back.
            var list = VcaMessage.Parse(setup.Serialize() + new VcaMessage("Ack", "0").Serialize()).ToArray();

            Assert.Equal(new[] { "Setup", "Ack" }, list.Select(m => m.Id).ToArray());
            Assert.Equal("0", list[0].Rev);
            Assert.Equal("IA", list[0].Parameters["Mode"]);
            Assert.Equal("station1", list[0].Parameters["Host"]);
            Assert.Equal("127.0.0.1", list[0].Parameters["IP"]);
            Assert.Empty(list[1].Parameters);
        }
    }
}
