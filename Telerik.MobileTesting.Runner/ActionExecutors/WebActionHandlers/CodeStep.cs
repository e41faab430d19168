/*
 * Web-platform form of the shared code-step handler: it only narrows the accepted platform to Web
 * and inherits action matching and execution from CodeStepActionHandler.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.CommonHandlers;

namespace Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers
{
    public class CodeStep : CodeStepActionHandler<WebDevice>
    {
        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Web;
        }
         
    }
}
