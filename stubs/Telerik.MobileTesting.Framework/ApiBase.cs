// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
using System;
using System.Diagnostics;
using System.Threading;

namespace Telerik.MobileTesting.Framework
{
    /// <summary>
    /// Sends each call to the device as one command named "platform.method"; waits poll here on
    /// the client.
    /// </summary>
    public abstract class ApiBase
    {
        private readonly string platform;

        protected ApiBase(Agent agent, string deviceId, string platform)
        {
            this.Agent = agent;
            this.DeviceId = deviceId;
            this.platform = platform;
        }

        public Agent Agent { get; private set; }

        public string DeviceId { get; private set; }

        public void Wait(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        /// <summary>
        /// Checks the condition every interval until it holds; when the timeout has passed, the
        /// last error of the condition is thrown, or a timeout error.
        /// </summary>
        public void WaitFor(Func<bool> condition, int interval, int timeout)
        {
            var watch = Stopwatch.StartNew();
            while (true)
            {
                try
                {
                    if (condition())
                    {
                        return;
                    }
                }
                catch
                {
                    if (watch.ElapsedMilliseconds >= timeout)
                    {
                        throw;
                    }
                }

                if (watch.ElapsedMilliseconds >= timeout)
                {
                    throw new TimeoutException(string.Format("The condition was not met within {0} ms.", timeout));
                }

                Thread.Sleep(Math.Max(interval, 10));
            }
        }

        protected T Send<T>(string method, object parameters)
        {
            var command = new Command<object> { Cmd = this.platform + "." + method, Params = parameters };
            return this.Agent.ExecuteApiCommand<object, T>(this.DeviceId, command);
        }

        protected void Send(string method, object parameters)
        {
            this.Send<EmptyParams>(method, parameters);
        }
    }
}
