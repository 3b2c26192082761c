/*
 * Checks that an SDK manikin's parameter stays locked when the licensing server started here on a
 * free loopback port refuses it. It also checks that a manikin without SDK credentials, and the
 * baseboard, never contact that server. xUnit builds a new instance for each test, so each test
 * gets its own port, server and request count.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace LordaLor.Tests
{
    /// <summary>SDK parameters against the licensing server's stand-in, which refuses every request.</summary>
    public class ParameterLockTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the port is already chosen when
        /// the server is created with it.
        /// </summary>
        private readonly int port = FreePort();
        private readonly LicensingServer.LicensingServer licensing;
        /// <summary>
        /// A refused unlock must not leave this cache file behind.
        /// </summary>
        private readonly string cachePath = Path.Combine(Path.GetTempPath(), "Zalrevel Medical", "sdkCache.xml");

        public ParameterLockTests()
        {
            licensing = new LicensingServer.LicensingServer("127.0.0.1", port);
            licensing.Start();
            // The setting is a shared default, so each instance points it at its own server.
            Properties.Settings.Default.ParameterLockURL = "http://127.0.0.1:" + port + "/sdk";
        }

        public void Dispose()
        {
            licensing.Dispose();
        }

        private static int FreePort()
        {
            // Port 0 lets the OS pick a free port; the listener is stopped right away so the
            // licensing server can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void ParameterStaysLockedWhenTheLicensingServerRefuses()
        {
            Assert.False(Tools.CreateManikin("sdk-user", "enigma").IsParameterUnlocked("hrate"));
            // At least one request must reach the server, which shows the lock came from its
            // refusal and not from a skipped check.
            Assert.True(licensing.RequestCount >= 1);
            Assert.False(File.Exists(cachePath));
        }

        [Fact]
        public void ParameterIsLockedWithoutSdkCredentialsAndForTheBaseboard()
        {
            Assert.False(Tools.CreateManikin().IsParameterUnlocked("hrate"));
            Assert.False(((IManikin)Tools.CreateBaseboard()).IsParameterUnlocked("hrate"));
            // Zero requests shows that both paths decide without asking the licensing server.
            Assert.Equal(0, licensing.RequestCount);
        }
    }
}
