/*
 * Ties the shared code-step handling to Android. Only the platform check is defined here; action
 * matching and execution come from CodeStepActionHandler.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.CommonHandlers;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
	public class CodeStep : CodeStepActionHandler<AndroidDevice>
    {
        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Android;
        }
    }
}
