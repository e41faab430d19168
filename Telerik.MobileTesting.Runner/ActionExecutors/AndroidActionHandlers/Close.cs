/*
 * Android handler for "Close", which closes the app through device.Android. It reads neither the
 * descriptor nor the element, so it works when ExecuteAction passes a null element.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
	internal class Close : ActionHandler<AndroidDevice>
	{
		public override bool CanHandleAction(string action)
		{
			return action == "Close";
		}

		public override bool CanHandlePlatform(Data.StepPlatform platform)
		{
			return platform == Data.StepPlatform.Android;
		}

		public override void HandleAction(AndroidDevice device, Data.ObjectModel.ActionDescriptor actionDescriptor, Data.ObjectModel.Element element)
		{
			device.Android.Close();
		}
	}
}
