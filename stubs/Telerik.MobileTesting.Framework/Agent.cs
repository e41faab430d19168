// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Telerik.MobileTesting.Framework
{
    /// <summary>
    /// Client of the message server: connects to the host and port of its ws:// URL, lists the
    /// connected devices and sends commands to one of them, one JSON object per line.
    /// </summary>
    public class Agent : IDisposable
    {
        private readonly TcpClient client;
        private readonly StreamReader reader;
        private readonly StreamWriter writer;

        public Agent(string messageServerUrl)
        {
            var uri = new Uri(messageServerUrl);
            this.client = new TcpClient(uri.Host, uri.Port);
            var stream = this.client.GetStream();
            this.reader = new StreamReader(stream);
            this.writer = new StreamWriter(stream) { AutoFlush = true };
        }

        public IEnumerable<string> GetDevices()
        {
            return this.Send(new JObject { ["cmd"] = "getagents" }, 0).Select(d => (string)d["id"]).ToList();
        }

        /// <summary>
        /// Sends the command to the device and returns its answer; an error answer throws.
        /// </summary>
        public TResult ExecuteApiCommand<TParams, TResult>(string deviceId, Command<TParams> command, int timeout = 0)
        {
            var message = JObject.FromObject(command);
            message["deviceId"] = deviceId;
            var result = this.Send(message, timeout);
            return result.Type == JTokenType.Null ? default(TResult) : result.ToObject<TResult>();
        }

        public void Dispose()
        {
            this.client.Close();
        }

        private JToken Send(JObject message, int timeout)
        {
            lock (this.client)
            {
                this.client.ReceiveTimeout = timeout > 0 ? timeout : 30000;
                this.writer.WriteLine(message.ToString(Formatting.None));
                var line = this.reader.ReadLine() ?? "{\"error\":\"The message server closed the connection.\"}";
                var answer = JsonConvert.DeserializeObject<JObject>(line, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
                if (answer["error"] != null)
                {
                    throw new Exception((string)answer["error"]);
                }

                return answer["result"];
            }
        }
    }
}
