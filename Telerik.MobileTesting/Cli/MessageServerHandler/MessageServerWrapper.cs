/*
 * Starts a MessageServer with a node executable and host/port that come from configuration or the
 * caller. It also runs the tmtest.js connect command that attaches a device to that server. Set
 * ServerHost and ServerPort before LaunchServer, since the parameterless constructor fills only
 * the two paths. Stop works on the MessageServer that LaunchServer creates, so LaunchServer must
 * run first.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using Telerik.MobileTesting.Recorder;

namespace Telerik.MobileTesting.Cli.MessageServerHandler
{
    public class MessageServerWrapper
    {
        #region members

        private readonly string _nodePath;
        private readonly string _tmTestPath;
        private int _serverPort;
        private string _serverHost;
        private MessageServer _server;

        #endregion

        #region constructors

        public MessageServerWrapper()
        {
            _nodePath = AppConfigHandler.NodePath;
            _tmTestPath = AppConfigHandler.MessageServerPath;
        }

        public MessageServerWrapper(string nodePath, string tmTestPath, string serverHost, int serverPort)
        {
            _nodePath = nodePath;
            _tmTestPath = tmTestPath;
            _serverPort = serverPort;
            _serverHost = serverHost;
        }

        #endregion

        #region properties

        public string ServerHost
        {
            get
            {
                return _serverHost;
            }
            set
            {
                _serverHost = value;
            }
        }

        public int ServerPort
        {
            get
            {
                return _serverPort;
            }
            set
            {
                _serverPort = value;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Blocks the caller until Start has finished, including its reachability checks. Returns
        /// true only when the server is still in the Started state afterwards. Any exception from
        /// Start, such as the missing-script error, becomes false.
        /// </summary>
        public bool LaunchServer()
        {
            // Each launch creates a new MessageServer and replaces the reference held from an
            // earlier launch.
            _server = new MessageServer();
            bool status = false;
            Task.Run(async () =>
            {
                try
                {
                    await _server.Start(ServerPort, ServerHost, _nodePath);
                    status = _server.State == MessageServerState.Started;
                }
                catch
                {
                    status = false;
                }
            }).Wait();


            return status;
        }


        public void Stop()
        {
            _server.Stop();
        }

        /// <summary>
        /// Connects the device at ConnectCommandHost:connectDevicePort to the server with tmtest.js.
        /// </summary>
        /// <returns> True when the connect command exits with 0. </returns>
        public bool ExecuteConnectCommand(int connectDevicePort)
        {
            string arg = string.Format(
                "\"{2}\" connect --message-server-url ws://{3}:{0} --address {3}:{1}",
                this._serverPort,
                connectDevicePort,
                _tmTestPath,
                AppConfigHandler.ConnectCommandHost);

            var proc = new Process();
            proc.StartInfo.FileName = this._nodePath;
            proc.StartInfo.Arguments = arg;

            // Window hiding applies only on Windows; other platforms start node with default
            // window settings.
            if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
            {
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            }
            proc.Start();

            // Waits with no timeout, and reads the exit code before Dispose releases the process.
            proc.WaitForExit();
            bool connected = proc.ExitCode == 0;
            proc.Dispose();
            return connected;
        }

        #endregion
    }
}
