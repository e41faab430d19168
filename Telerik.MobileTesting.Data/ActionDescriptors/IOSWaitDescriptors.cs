/*
 * Names the iOS wait actions and their keys, each value identical to AndroidWaitDescriptors.
 * Besides what it checks, each wait has an "interval" key and a "timeout" key.
 */
using System;

namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    public class IOSWaitDescriptors
    {
        public const String WaitElementExist = "Wait for element exists";
        public const String WaitElementExistCompare = "exists";
        public const String WaitElementExistInterval = "interval";
        public const String WaitElementExistTimeout = "timeout";

        public const String WaitElementIsVisible = "Wait for element is visible";
        public const String WaitElementIsVisibleCompare = "isVisible";
        public const String WaitElementIsVisibleInterval = "interval";
        public const String WaitElementIsVisibleTimeout = "timeout";

        /// <summary>
        /// The property wait also carries "property", "value" and "compareType", the same keys the
        /// property verification uses.
        /// </summary>
        public const String WaitProperty = "Wait for property value";
        public const String WaitPropertyProperty = "property";
        public const String WaitPropertyValue = "value";
        public const String WaitPropertyCompare = "compareType";
        public const String WaitPropertyInterval = "interval";
        public const String WaitPropertyTimeout = "timeout";
    }
}
