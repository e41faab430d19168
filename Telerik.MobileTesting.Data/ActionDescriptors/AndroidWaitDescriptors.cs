/*
 * Names the Android wait actions and their parameter keys. Besides what it checks, each wait
 * carries an "interval" key and a "timeout" key. Every value is the same as in IOSWaitDescriptors,
 * so these strings alone cannot tell an Android wait from an iOS one.
 */
using System;

namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    public class AndroidWaitDescriptors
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
        /// The property wait reuses the keys "property", "value" and "compareType" from
        /// AndroidVerificationDescriptors and adds the two timing keys.
        /// </summary>
        public const String WaitProperty = "Wait for property value";
        public const String WaitPropertyProperty = "property";
        public const String WaitPropertyValue = "value";
        public const String WaitPropertyCompare = "compareType";
        public const String WaitPropertyInterval = "interval";
        public const String WaitPropertyTimeout = "timeout";
    }
}
