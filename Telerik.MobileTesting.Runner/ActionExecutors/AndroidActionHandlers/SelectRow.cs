/*
 * Android handler for "Select row". It selects a row by index in the queried element, optionally
 * within a group.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class SelectRow : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Select row";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            AndroidQuery[] query = this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses);
            var row = int.Parse(actionDescriptor["row"]);
            var group = actionDescriptor["group"];
            int? groupIndex = null;
            // The group is optional: null, empty or whitespace gives no group index, while "2"
            // gives 2. A non-numeric group, or a missing or non-numeric row, makes int.Parse
            // throw.
            if (!string.IsNullOrWhiteSpace(group))
            {
                groupIndex = int.Parse(group);
            }

            device.Android.SelectRow(query, row, groupIndex);
        }
    }
}
