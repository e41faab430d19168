/*
 * Network probes used when starting the message server: picking a local IPv4 address, checking
 * that a TCP port answers, and checking whether a local listener holds a port. Ping falls back to
 * IsLocalPortBusy once its connection attempts are used up. So Ping reports true when the port
 * accepts a connection or when a local listener holds it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace Telerik.MobileTesting.Recorder.Helpers
{
    public static class NetworkHelpers
    {
        public static string FindIpAddress()
        {
            // Returns the first IPv4 address that is DNS eligible and not transient, in the order
            // the interfaces are listed. If none is found, the loopback address is used.
            foreach (var netInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (var ipv4 in netInterface.GetIPProperties().UnicastAddresses)
                {
                    if (ipv4.Address.AddressFamily == AddressFamily.InterNetwork && ipv4.IsDnsEligible && !ipv4.IsTransient)
                    {
                        return ipv4.Address.ToString();
                    }
                }
            }

            return "127.0.0.1";
        }

        public static async Task<bool> Ping(string ip, int port, int attempts = 3)
        {
            return await Task.Run(async () =>
            {
                TcpClient client = null;
                ExceptionDispatchInfo capturedException = null;
                while (attempts-- > 0)
                {
                    try
                    {
                        client = new TcpClient();
                        // A refused connection leaves result faulted instead of throwing here. It
                        // then fails the status check below rather than reaching the catch.
                        var result = client.ConnectAsync(ip, port);
                        // A try counts only if ConnectAsync connects before the 5 s delay ends.
                        if (await Task.WhenAny(result, Task.Delay(5000)) == result && result.Status == TaskStatus.RanToCompletion)
                        {
                            client.Close();
                            return true;
                        }

                        client.Close();
                        client = null;
                    }
                    catch (Exception exception)
                    {
                        capturedException = ExceptionDispatchInfo.Capture(exception);
                    }

                    // The 3 s pause also follows the last failed try, so three attempts can take
                    // up to 3 × (5 + 3) = 24 s.
                    await Task.Delay(3000);
                }

                if (client != null)
                {
                    client.Close();
                }

                if (capturedException != null)
                {
                    Debug.WriteLine(capturedException.SourceException.Message);
                }

                // The loop leaves attempts at -1, so IsLocalPortBusy checks the listeners once and
                // does not retry.
                return await IsLocalPortBusy(port, attempts);
            });
        }

        /// <summary>
        /// Returns true only when a listener on the port, on any local address, is seen on every
        /// check. With attempts 3 it checks up to three times, 3 s apart, and returns false as soon
        /// as one check finds the port free. Attempts of 1 or less mean a single check.
        /// </summary>
        public static async Task<bool> IsLocalPortBusy(int port, int attempts = 3)
        {
            return await Task.Run(async () =>
            {
                var properties = IPGlobalProperties.GetIPGlobalProperties();
                var tcpListeners = properties.GetActiveTcpListeners();
                if (tcpListeners == null || tcpListeners.Length == 0)
                {
                    return false;
                }

                for (int i = 0; i < tcpListeners.Length; ++i)
                {
                    if (tcpListeners[i].Port == port)
                    {
                        if (--attempts > 0)
                        {
                            await Task.Delay(3000);
                            return await IsLocalPortBusy(port, attempts);
                        }

                        return true;
                    }
                }

                return false;
            });
        }

        public static bool IsLocalHost(string hostNameOrAddress)
        {
            if (string.IsNullOrEmpty(hostNameOrAddress))
            {
                return false;
            }

            try
            {
                IPAddress[] hostIPs = Dns.GetHostAddresses(hostNameOrAddress);
                IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());
                // True when any address the name resolves to is loopback or belongs to this
                // machine. Resolution errors give false.
                return hostIPs.Any(hostIP => IPAddress.IsLoopback(hostIP) || localIPs.Contains(hostIP));
            }
            catch
            {
                return false;
            }
        }
    }
}
