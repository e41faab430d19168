/*
 * Performs a tap on an iOS element for the generic "Tap" step. It reads coordinates and a tap
 * count with defaults, then picks one of five device tap calls according to the "tapType" value.
 * Only the at-location tap uses the coordinates.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ActionDescriptors;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class TapActionHandler : ActionHandler<IOSDevice>
    {
        public TapActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Tap";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // X and Y fall back to 0 when they are missing or non-numeric, because TryParse writes
            // 0 on failure.
            var x = 0;
            int.TryParse(actionDescriptor["X"], out x);
            var y = 0;
            int.TryParse(actionDescriptor["Y"], out y);
            var count = 0;
            // TryParse sets count to 0 on failure, so without the reset below a missing tapCount
            // would tap zero times.
            var countSuccess = int.TryParse(actionDescriptor["tapCount"], out count);
            if (!countSuccess)
            {
                count = 1;
            }

            var query = this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses);
            // A tap type that matches none of the five cases falls through the switch. The step
            // then completes without tapping.
            switch (this.ParseEnumSafe<TapType>(actionDescriptor["tapType"]))
            {
                case TapType.Calculated:
                    // The calculated tap passes the parsed count but fixed 10 and 10 instead of X
                    // and Y.
                    device.IOS.Tap(query, count, 10, 10);
                    break;
                case TapType.AtLocation:
                    // For example, X "50", Y "80" and tapCount "2" send TapAtLocation with 50, 80
                    // and 2.
                    device.IOS.TapAtLocation(query, x, y, count);
                    break;
                // The center-left, center-right and hold taps take only the query and ignore X, Y
                // and tapCount.
                case TapType.CenterLeft:
                    device.IOS.TapCenterLeft(query);
                    break;
                case TapType.CenterRight:
                    device.IOS.TapCenterRight(query);
                    break;
                case TapType.AndHold:
                    device.IOS.TapAndHold(query);
                    break;
            }
        }
    }
}
