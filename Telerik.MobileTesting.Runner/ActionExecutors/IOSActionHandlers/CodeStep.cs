/*
 * iOS form of the shared code step handler, supplying the IOS platform check. The hybrid CodedStep
 * matches the same "Code" action name, but only for Hybrid.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.CommonHandlers;

namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    public class CodeStep : CodeStepActionHandler<IOSDevice>
    {
        public CodeStep()
        {

        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.IOS;
        }
    }
}
