/*
 * Verifies a hybrid element's checked state, read through the web API, against the descriptor's
 * isChecked entry.
 */
using System;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ActionDescriptors;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class VerifyIsChecked<TQuery, TDevice> : HybridActionHandler<TQuery, TDevice>
        where TQuery : Query
        where TDevice : Device
    {
        public VerifyIsChecked()
        {
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Verify element is checked";
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Hybrid;
        }

        public override void HandleAction(TDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            TQuery[] nativeQuery;
            WebQuery[] webQuery;
            GetQueries(element, out nativeQuery, out webQuery);
            HybridWebApi<TQuery> webApi = GetWebApi(device);
            bool isChecked = webApi.GetChecked(nativeQuery, webQuery);
            // Convert.ToBoolean treats a missing entry as false and throws FormatException on text
            // other than true or false in any case. By then the device has already been queried.
            bool expectedChecked = Convert.ToBoolean(actionDescriptor["isChecked"]);
            // Both flags become "True" or "False" before an Equal comparison; e.g. a checked box
            // expected "false" compares "True" with "False".
            ValueComparer.Compare(isChecked.ToString(), expectedChecked.ToString(), CompareTypes.Equal);
        }
    }
}
