/*
 * Android handler for "Tap". It reads a tap type plus optional X, Y and tapCount from the
 * descriptor, then runs the matching tap call on the queried element.
 */
using System;
using Telerik.MobileTesting.Data.ActionDescriptors;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class Tap : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Tap";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            AndroidQuery[] query = this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses);

            TapType tapType = TapType.TapCenter;
            Enum.TryParse(actionDescriptor["tapType"], out tapType);

            //parsing some parameters, will be used only for some of the actions
            int x = 0;
            // int.TryParse leaves 0 for a missing or bad value, so X and Y default to 0. They
            // matter only for TapAtLocation.
            int.TryParse(actionDescriptor["X"], out x);
            int y = 0;
            int.TryParse(actionDescriptor["Y"], out y);
            int tapCount = 0;
            // A missing or non-numeric tapCount becomes 1: "3" gives three taps and "" gives one,
            // while a parsed "0" stays 0.
            bool tapCountPresent = int.TryParse(actionDescriptor["tapCount"], out tapCount);
            if (!tapCountPresent)
            {
                tapCount = 1;
            }

            // tapCount reaches only TapCenter and TapAtLocation; the left, right and hold taps
            // ignore it and the coordinates. A tap type outside these five cases, such as an
            // undefined number that Enum.TryParse accepts, does nothing.
            switch (tapType)
            {
                case TapType.TapCenter:
                    device.Android.Tap(query, tapCount, 10, 100);
                    break;
                case TapType.TapAtLocation:
                    device.Android.TapAtLocation(query, x, y, tapCount);
                    break;
                case TapType.TapCenterLeft:
                    device.Android.TapCenterLeft(query);
                    break;
                case TapType.TapCenterRight:
                    device.Android.TapCenterRight(query);
                    break;
                case TapType.TapAndHold:
                    device.Android.TapAndHold(query);
                    break;
            }
        }
    }
}
