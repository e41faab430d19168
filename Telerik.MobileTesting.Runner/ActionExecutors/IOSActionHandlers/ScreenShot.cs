/*
 * Captures the iOS screen for the generic "ScreenShot" step and writes the bytes to disk. The file
 * goes in a folder named after the run's output file. The file name is also recorded on the
 * current operation result in the shared run context.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using System.IO;

    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runtime;

    public class ScreenShot : ActionHandler<IOSDevice>
    {
        public ScreenShot()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "ScreenShot";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            RunContext context = RunContext.Current;
            var image = device.IOS.Screenshot();
            string fileName = actionDescriptor["fileName"];
            // The folder sits beside the output file. For example, OutputDir "out" and OutputFile
            // "run1.xml" give "out/run1", so screenshots from different runs land in separate
            // folders.
            var screenshotDir = Path.Combine(context.OutputDir, Path.GetFileNameWithoutExtension(context.OutputFile));

            // The folder is created the first time a screenshot is taken in a run. Later
            // screenshots reuse it.
            if (!Directory.Exists(screenshotDir))
            {
                Directory.CreateDirectory(screenshotDir);
            }

            // File.WriteAllBytes replaces any existing file of the same name. Two steps with the
            // same fileName therefore keep only the later image.
            File.WriteAllBytes(Path.Combine(screenshotDir, fileName), image);
            // Only the bare file name is stored, relative to the screenshot folder, not the full
            // path.
            context.CurrentOperationResult.Screenshot = fileName;
        }
    }
}
