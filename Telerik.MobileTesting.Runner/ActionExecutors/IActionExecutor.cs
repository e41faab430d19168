/*
 * Declares the single entry point that runs one recorded action on a device of type TDevice.
 */
using System;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors
{
    /// <summary>
    /// Runs one recorded action on a device.
    /// </summary>
    internal interface IActionExecutor<TDevice> where TDevice : Device
    {
        /// <summary>
        /// The platform comes separately from the descriptor, and the element is named by index and
        /// id rather than passed as an Element.
        /// </summary>
        void ExecuteAction(TDevice device, StepPlatform platform, ActionDescriptor actionDescriptor, ElementIndex elementIndex, Guid elementId);
    }
}
