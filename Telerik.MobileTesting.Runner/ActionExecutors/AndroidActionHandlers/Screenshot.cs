/*
 * Android handler for "ScreenShot". It captures the screen, saves the bytes under the run's output
 * folder and records the file name on the current operation result.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runtime;
using System.IO;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class Screenshot : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "ScreenShot";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            RunContext context = RunContext.Current;
            byte[] bytes = device.Android.Screenshot();
            string fileName = actionDescriptor["fileName"];
            // The folder is named after the output file without its extension: OutputDir "out"
            // with OutputFile "run1.xml" gives the folder run1 inside out. CreateDirectory also
            // creates missing parent folders.
            string dir = Path.Combine(context.OutputDir, Path.GetFileNameWithoutExtension(context.OutputFile));
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // WriteAllBytes replaces an existing file of the same name. Only the bare file name,
            // not its folder, is stored on the result.
            File.WriteAllBytes(Path.Combine(dir,fileName), bytes);
            context.CurrentOperationResult.Screenshot = fileName;
        }
    }
}
