/*
 * Performs a Click step on a web element. It builds a WebQuery from the element's find clauses,
 * then clicks it, or taps it once instead when the device supports gestures and the step's
 * "replace with Tap" entry is true.
 */
using System;
using System.Linq;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ActionDescriptors;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers
{
    class Click : ActionHandler<WebDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Click";
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Web;
        }

        public override void HandleAction(WebDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            var webQuery = GenerateQuery<WebQuery>(element.FindExpression.FindClauses);

            // The "replace with Tap" key is optional and its absence keeps a click; text other
            // than a boolean makes Convert.ToBoolean throw FormatException.
            if (device.SupportsGestures && actionDescriptor.Keys.Contains("replace with Tap") && Convert.ToBoolean(actionDescriptor["replace with Tap"]))
            {
                // One tap with the same 50, 50 arguments that the Tap handler passes for
                // TapType.Center.
                device.Web.Tap(webQuery, 1, 50, 50);
            }
            else
            {                
                device.Web.Click(webQuery);
            }
        }
    }
}
