/*
 * Adds two command senders to IOSApi: a raw touch gesture and a key press. Each one fills a
 * private parameter class, wraps it in a Command with an "ios." command name, and sends it through
 * the API's agent with its device id. Each expects an empty result back.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors
{
    using Newtonsoft.Json;

    using Telerik.MobileTesting.Framework;

    internal static class IOSApiExtensions
    {
        /// <summary>
        /// The touches string is passed through unchanged in the command parameters. Its format is
        /// defined by the device side, not checked here.
        /// </summary>
        public static void Gesture(this IOSApi iosApi, IOSQuery[] query, string touches)
        {
            var cmd = new Command<TouchesParams>();
            cmd.Cmd = "ios.touches";
            cmd.Params = new TouchesParams()
            {
                Query = query, 
                Touches = touches
            };

            // EmptyParams is the result type, so the device's reply carries no data for the
            // caller.
            iosApi.Agent.ExecuteApiCommand<TouchesParams, EmptyParams>(iosApi.DeviceId, cmd);
        }

        /// <summary>
        /// Presses a key on the on-screen keyboard. No element query is taken from the caller; the
        /// target is always fixed to the keyboard layout class.
        /// </summary>
        public static void PressKey(this IOSApi iosApi, IOSKeyType keyType)
        {
            var cmd = new Command<PressKeyParams>();
            cmd.Cmd = "ios.pressKey";
            cmd.Params = new PressKeyParams()
                             {
                                 Query = new[]
                                      {
                                          new IOSQuery
                                          {
                                              // This one-clause query selects the keyboard view by
                                              // class name, and the key press is sent to that
                                              // view.
                                              Class = "UIKeyboardLayoutStar"
                                          }
                                      }, 
                                 KeyType = keyType
                             };

            iosApi.Agent.ExecuteApiCommand<PressKeyParams, EmptyParams>(iosApi.DeviceId, cmd);
        }

        /// <summary>
        /// Payload for "ios.pressKey". The JsonProperty names give the lower-case keys "query" and
        /// "keyType" when the payload is serialized.
        /// </summary>
        private class PressKeyParams
        {
            public PressKeyParams()
            {
            }

            [JsonProperty("query")]
            public IOSQuery[] Query { get; set; }

            [JsonProperty("keyType")]
            public IOSKeyType KeyType { get; set; }
        }

        /// <summary>
        /// Payload for "ios.touches", serialized with the keys "query" and "touches". Query is an
        /// array, so a multi-clause find expression can be sent in one gesture.
        /// </summary>
        private class TouchesParams
        {
            public TouchesParams()
            {
            }

            [JsonProperty("query")]
            public IOSQuery[] Query { get; set; }

            [JsonProperty("touches")]
            public string Touches { get; set; }
        }
    }
}
