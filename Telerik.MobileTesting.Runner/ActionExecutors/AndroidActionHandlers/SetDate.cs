/*
 * Android handler for "Set date". It parses the descriptor's date string and sets that date on the
 * queried element.
 */
using System;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class SetDate : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Set date";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            AndroidQuery[] query = this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses);
            // DateTime.Parse follows the current culture, so the same string can read differently
            // under other regional settings. An unparsable string throws FormatException.
            DateTime date = DateTime.Parse(actionDescriptor["date"]);
            device.Android.SetDate(query, date);
        }
    }
}
