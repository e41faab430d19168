/*
 * Runs the message server as a node child process executing server.js on a port, and tracks
 * whether it is running. Start launches the process, marks it Started, then pings the address and
 * calls Stop if nothing answers. Stop and the process's Exited handler both clear the process and
 * raise StateChanged with Stopped, so Start can be called again afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Telerik.MobileTesting.Recorder.Helpers;

namespace Telerik.MobileTesting.Recorder
{
    public class MessageServer
    {
        #region Fields

        private MessageServerState state = MessageServerState.Stopped;
        private string ip;
        private Process msProc;
        private int port;
        private string uri;

        #endregion


        #region Constants

        public const int DefaultPort = 8084;

        #endregion


        /// <summary>
        /// Initialised with an empty handler so ChangeState can raise it without a null check.
        /// </summary>
        public event Action<MessageServerState> StateChanged = state => { };

        #region Properties

        public string Ip
        {
            get
            {
                return this.ip;
            }
        }

        public int Port
        {
            get
            {
                return this.port;
            }
        }

        public MessageServerState State
        {
            get
            {
                return this.state;
            }
        }

        public string Uri
        {
            get
            {
                return this.uri;
            }
        }

        /// <summary>
        /// Resolved next to the running program's own assemblies, not the working directory (under
        /// Mono the process's main module is the mono binary).
        /// </summary>
        private string MessageServerPath
        {
            get
            {
                var executingPath = AppDomain.CurrentDomain.BaseDirectory;
                return Path.Combine(executingPath, "MessageServer");
            }
        }

        #endregion

        #region Public Methods and Operators

        public async Task Start(int port, string ip = "", string nodePath = "")
        {
            this.ip = string.IsNullOrEmpty(ip) ? NetworkHelpers.FindIpAddress() : ip;
            this.port = port == -1 ? DefaultPort : port;

            this.uri = string.Format("ws://{0}:{1}", this.ip, this.port);

            if (this.msProc != null)
            {
                throw new Exception("Message Server already started.");
            }

            if (string.IsNullOrEmpty(nodePath))
            {
                // Without a node path, node.exe from the MessageServer folder next to the program
                // is used.
                nodePath = Path.Combine(this.MessageServerPath, "node.exe");
            }

            string scriptPath = Path.Combine(this.MessageServerPath, "node_modules", "server", "server.js");
            if (!File.Exists(scriptPath))
            {
                throw new Exception("Cannot find Telerik Mobile Testing framework installation.");
            }

            this.msProc = new Process();
            this.msProc.StartInfo = new ProcessStartInfo
            {
                FileName = nodePath,
                Arguments = string.Format("\"{0}\" {1}", scriptPath, this.port),
                UseShellExecute = false,
                CreateNoWindow = true
            };
            // The handler is attached and events enabled before the process starts, so an
            // immediate exit is still reported.
            this.msProc.Exited += this.OnProcessExited;
            this.msProc.EnableRaisingEvents = true;

            bool started = this.msProc.Start();
            // Started is raised before the server is known to answer. The ping result then decides
            // whether the state stays Started.
            this.ChangeState(started ? MessageServerState.Started : MessageServerState.Stopped);

            bool isReachable = await NetworkHelpers.Ping(this.ip, this.port, 3);
            if (!isReachable)
            {
                this.Stop();
            }
        }

        #endregion

        public void Stop()
        {
            if (this.msProc == null)
            {
                return;
            }

            try
            {
                // Detaching first keeps the Exited handler from also raising Stopped for this
                // kill. If Kill throws, for example because the process already ended, Uri keeps
                // its value, but the state and process are still reset.
                this.msProc.Exited -= this.OnProcessExited;
                this.msProc.Kill();
                this.uri = null;
            }
            catch
            {
            }

            this.ChangeState(MessageServerState.Stopped);
            this.msProc = null;
        }

        #region Methods

        private void ChangeState(MessageServerState newState)
        {
            this.state = newState;
            StateChanged(newState);
        }

        /// <summary>
        /// Runs when node ends without Stop having detached the handler. Clearing msProc lets a
        /// later Start go ahead instead of throwing "already started".
        /// </summary>
        private void OnProcessExited(object sender, EventArgs e)
        {
            if (this.msProc != null)
            {
                this.msProc.Exited -= this.OnProcessExited;
                this.msProc = null;
            }

            this.uri = null;
            this.ChangeState(MessageServerState.Stopped);
        }

        #endregion
    }

    public enum MessageServerState
    {
        Started = 0,

        Stopped = 1,
    }
}
