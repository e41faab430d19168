/*
 * Adds a Gesture call to AndroidApi. It sends an "android.touches" command with the query and the
 * touch string to the device's agent and expects an empty reply.
 */
using Newtonsoft.Json;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors
{
    internal static class AndroidApiExtensions
    {
        public static void Gesture(this AndroidApi androidApi, AndroidQuery[] query, string touches)
        {            
            var cmd = new Command<TouchesParams>();
            cmd.Cmd = "android.touches";
            cmd.Params = new TouchesParams() { Query = query, Touches = touches };

            androidApi.Agent.ExecuteApiCommand<TouchesParams, EmptyParams>(androidApi.DeviceId, cmd, 0);
        }

        /// <summary>
        /// The JsonProperty names fix the keys "query" and "touches". Because Touches is a string,
        /// Newtonsoft writes it as a quoted JSON string even when it holds JSON text.
        /// </summary>
        private class TouchesParams
        {
            [JsonProperty("query")]
            public AndroidQuery[] Query { get; set; }

            [JsonProperty("touches")]
            public string Touches { get; set; }
        }
    }
}
