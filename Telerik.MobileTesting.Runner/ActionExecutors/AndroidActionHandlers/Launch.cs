/*
 * Android handler for "Launch", which starts the app named by the descriptor's package value. It
 * never reads the element, so a step without an element id works here.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
	internal class Launch : ActionHandler<AndroidDevice>
	{
		public override bool CanHandleAction(string action)
		{
            return action == "Launch";
		}

		public override bool CanHandlePlatform(Data.StepPlatform platform)
		{
			return platform == Data.StepPlatform.Android;
		}

		public override void HandleAction(AndroidDevice device, Data.ObjectModel.ActionDescriptor actionDescriptor, Element element)
		{
			device.Android.Launch(actionDescriptor["package"]);
		}
	}
}
