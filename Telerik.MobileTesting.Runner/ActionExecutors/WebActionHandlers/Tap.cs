/*
 * Handles "Tap" web steps. It reads X, Y, a tap count and a TapType from the step, then makes one
 * of five device tap calls on the located element. Only Center and AtPorint use the count, and
 * only AtPorint uses X and Y.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers;
using Telerik.MobileTesting.Data.ActionDescriptors;

namespace Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers
{
    class Tap : ActionHandler<WebDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Tap";
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Web;
        }

        public override void HandleAction(WebDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            int x = 0;
            // Missing or non-numeric X or Y leaves 0, because TryParse writes 0 on failure.
            int.TryParse(actionDescriptor["X"], out x);
            int y = 0;
            int.TryParse(actionDescriptor["Y"], out y);
            int tapCount = 0;
            // TryParse writes 0 on failure, so the fallback below is needed: "" or "two" gives one
            // tap, while an explicit "0" parses and stays 0.
            var success = int.TryParse(actionDescriptor["tapCount"], out tapCount);
            if (!success)
            {
                tapCount = 1;
            }
            var webQuery = GenerateQuery<WebQuery>(element.FindExpression.FindClauses);
            // The result for unrecognized text depends on ParseEnumSafe in the base class.
            var tapType = ParseEnumSafe<TapType>(actionDescriptor["tapType"]);

            switch (tapType)
            {
                case TapType.Center:
                    device.Web.Tap(webQuery, tapCount, 50, 50);
                    break;
                case TapType.AtPorint:
                    device.Web.TapAtLocation(webQuery, x, y, tapCount);
                    break;
                case TapType.LeftCenter:
                    device.Web.TapCenterLeft(webQuery);
                    break;
                case TapType.RightCenter:
                    device.Web.TapCenterRight(webQuery);
                    break;
                case TapType.Hold:
                    device.Web.TapAndHold(webQuery);
                    break;
                // Any other TapType value ends the step without tapping and without an error.
                default:
                    break;
            }
        }
    }
}
