/*
 * Checks the message server's start and stop lifecycle, its device connect command, and a few
 * network helpers. FreePort, Send and Listening are plain TCP helpers, and EngineTests' fixture
 * also uses FreePort and TmTestPath. Servers are started both through MessageServerWrapper and
 * through MessageServer, whose state and StateChanged events are recorded. After Stop,
 * DataTests.Eventually polls until the port no longer accepts connections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Telerik.MobileTesting.Cli.MessageServerHandler;
using Telerik.MobileTesting.Recorder;
using Telerik.MobileTesting.Recorder.Helpers;
using Xunit;

namespace Telerik.MobileTesting.Tests
{
    public class MessageServerTests
    {
        /// <summary>
        /// Resolved against the test binaries' base folder; the missing-script test moves this
        /// folder away and puts it back.
        /// </summary>
        internal static readonly string TmTestPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MessageServer", "tmtest.js");

        internal static int FreePort()
        {
            // Binding port 0 makes the OS pick a free port; stopping the listener releases it so a
            // server can bind it next.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        internal static string Send(int port, string line)
        {
            using (var client = new TcpClient("127.0.0.1", port))
            using (var stream = client.GetStream())
            {
                // AutoFlush sends the line before ReadLine starts waiting for the reply.
                var writer = new StreamWriter(stream) { AutoFlush = true };
                writer.WriteLine(line);
                // Returns one reply line, or null if the server closes the connection without
                // answering.
                return new StreamReader(stream).ReadLine();
            }
        }

        /// <summary>
        /// A successful connect means something is listening; a refused connection surfaces as
        /// SocketException and gives false.
        /// </summary>
        private static bool Listening(int port)
        {
            try
            {
                using (new TcpClient("127.0.0.1", port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        [Fact]
        public async Task ServerStartsThroughTheWrapperAndStops()
        {
            int port = FreePort();
            var wrapper = new MessageServerWrapper("node", TmTestPath, "127.0.0.1", port);
            Assert.True(wrapper.LaunchServer());
            Assert.True(Listening(port));
            wrapper.Stop();
            await DataTests.Eventually(() => !Listening(port));

            var states = new List<MessageServerState>();
            var server = new MessageServer();
            // Each state the server reports is appended in order, so the joined list shows every
            // transition.
            server.StateChanged += states.Add;
            await server.Start(port, "127.0.0.1", "node");
            Assert.Equal(MessageServerState.Started, server.State);
            Assert.Equal("ws://127.0.0.1:" + port, server.Uri);

            // A second Start on a running server throws a plain Exception and adds no state event,
            // so the list below still holds only two entries.
            var error = await Assert.ThrowsAsync<Exception>(() => server.Start(port, "127.0.0.1", "node"));
            Assert.Equal("Message Server already started.", error.Message);

            server.Stop();
            Assert.Equal("Started,Stopped", string.Join(",", states));
            await DataTests.Eventually(() => !Listening(port));
        }

        [Fact]
        public void ConnectCommandAddsADeviceOnlyWhereAServerListens()
        {
            int port = FreePort();
            var wrapper = new MessageServerWrapper("node", TmTestPath, "127.0.0.1", port);
            Assert.True(wrapper.LaunchServer());
            try
            {
                Assert.True(wrapper.ExecuteConnectCommand(5555));
                // The server answers a getagents command with JSON in which the connected device
                // appears as host:port.
                Assert.Contains("\"id\":\"127.0.0.1:5555\"", Send(port, "{\"cmd\":\"getagents\"}"));
            }
            finally
            {
                wrapper.Stop();
            }

            // On a fresh port with no launched server, the connect command reports failure.
            Assert.False(new MessageServerWrapper("node", TmTestPath, "127.0.0.1", FreePort()).ExecuteConnectCommand(5555));
        }

        [Fact]
        public async Task StartWithoutTheServerScriptThrowsAndLeavesNoProcess()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MessageServer");
            // Renaming the folder hides the server script from Start; the finally block restores
            // it so later tests can find it again.
            Directory.Move(folder, folder + ".off");
            try
            {
                var server = new MessageServer();
                var states = new List<MessageServerState>();
                server.StateChanged += states.Add;
                var error = await Assert.ThrowsAsync<Exception>(() => server.Start(FreePort(), "127.0.0.1", "node"));
                Assert.Contains("Cannot find", error.Message);
                // A failed Start raises no state event and leaves the server Stopped.
                Assert.Empty(states);
                Assert.Equal(MessageServerState.Stopped, server.State);
            }
            finally
            {
                Directory.Move(folder + ".off", folder);
            }
        }

        [Fact]
        public async Task NetworkHelpersSeeListeningPortsAndLocalNames()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                // Both helpers see the listener while it is running.
                Assert.True(await NetworkHelpers.Ping("127.0.0.1", port, 1));
                Assert.True(await NetworkHelpers.IsLocalPortBusy(port, 1));
            }
            finally
            {
                listener.Stop();
            }

            // Once the listener is stopped, the same checks return false.
            Assert.False(await NetworkHelpers.Ping("127.0.0.1", port, 1));
            Assert.False(await NetworkHelpers.IsLocalPortBusy(port, 1));
            Assert.True(NetworkHelpers.IsLocalHost("localhost"));
            Assert.False(NetworkHelpers.IsLocalHost(string.Empty));
        }
    }
}
