/*
 * Captures the device screen in a hybrid step, saves it under the run's output folder and records
 * the file name on the current operation result. GetImage picks the iOS or Android screenshot call
 * by the device's runtime type. For any other device it yields an empty array, so an empty file is
 * written.
 */
using System.IO;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runtime;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class Screenshot<TQuery, TDevice> : HybridActionHandler<TQuery, TDevice>
        where TQuery : Query
        where TDevice : Device
    {
        public Screenshot()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Hybrid;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "ScreenShot";
        }

        public override void HandleAction(TDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            RunContext runContext = RunContext.Current;
            byte[] image = GetImage(device);
            string fileName = actionDescriptor["fileName"];
            // The folder is the output file's name without its extension, inside OutputDir; e.g.
            // OutputDir "out" and OutputFile "run.xml" give "out/run". The descriptor's fileName
            // is joined to it, and WriteAllBytes overwrites any existing file of that name.
            string screenshotPath = Path.Combine(runContext.OutputDir, Path.GetFileNameWithoutExtension(runContext.OutputFile));
            if (!Directory.Exists(screenshotPath))
            {
                Directory.CreateDirectory(screenshotPath);
            }
            File.WriteAllBytes(Path.Combine(screenshotPath, fileName), image);
            // Only the bare file name is stored, relative to that folder.
            runContext.CurrentOperationResult.Screenshot = fileName;
        }

        protected virtual byte[] GetImage(Device device)
        {
            if (device is IOSDevice)
            {
                return ((IOSDevice) device).IOS.Screenshot();
            }

            if (device is AndroidDevice)
            {
                return ((AndroidDevice) device).Android.Screenshot();
            }

            return new byte[0];
        }
    }
}
