/*
 * Taps an element in a hybrid app's web content. The web API call is chosen by the descriptor's
 * tapType, and coordinates and tap count are read for the styles that take them.
 */
using System;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ActionDescriptors;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class Tap<TQuery, TDevice> : HybridActionHandler<TQuery, TDevice>
        where TQuery : Query
        where TDevice : Device
    {
        public Tap()
        {
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Tap";
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Hybrid;
        }

        public override void HandleAction(TDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            int x = 0;
            // TryParse sets zero on failure, so a missing or non-numeric X or Y becomes 0.
            Int32.TryParse(actionDescriptor["X"], out x);
            int y = 0;
            Int32.TryParse(actionDescriptor["Y"], out y);
            int tapCount = 0;
            bool result = Int32.TryParse(actionDescriptor["tapCount"], out tapCount);
            // Only an unparseable tapCount falls back to 1. An explicit "0" or a negative number
            // is passed on unchanged.
            if (!result)
            {
                tapCount = 1;
            }

            TQuery[] nativeQuery;
            WebQuery[] webQuery;
            GetQueries(element, out nativeQuery, out webQuery);
            // Unknown tapType text becomes default(TapType), and any value outside the five cases
            // below makes the step do nothing.
            TapType tapType = ParseEnumSafe<TapType>(actionDescriptor["tapType"]);
            HybridWebApi<TQuery> webApi = GetWebApi(device);
            switch (tapType)
            {
                case TapType.FromTopLeft:
                    // Only WithOffset uses X and Y. This case sends tapCount with the fixed values
                    // 50 and 50, and the centre and hold cases send neither count nor coordinates.
                    webApi.Tap(nativeQuery, webQuery, tapCount, 50, 50);
                    break;
                case TapType.WithOffset:
                    webApi.TapAtLocation(nativeQuery, webQuery, x, y, tapCount);
                    break;
                case TapType.LeftCenter:
                    webApi.TapCenterLeft(nativeQuery, webQuery);
                    break;
                case TapType.RightCenter:
                    webApi.TapCenterRight(nativeQuery, webQuery);
                    break;
                case TapType.AndHold:
                    webApi.TapAndHold(nativeQuery, webQuery);
                    break;
            }
        }
    }
}
