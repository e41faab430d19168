/*
 * Names the hybrid-app actions and their parameter keys. Launch and Tap use the same strings as
 * AndroidActionDescriptors, and the element actions after them use the same strings as
 * WebActionDescriptors.
 */
using System;

namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    public class HybridActionDescriptors
    {
        public const String Launch = "Launch";
        public const String LaunchPackage = "package";

        public const String Tap = "Tap";
        public const String TapType = "tapType";
        public const String TapCount = "tapCount";
        public const String TapLocationX = "X";
        public const String TapLocationY = "Y";

        /// <summary>
        /// Click and Scroll to element have no parameter key here.
        /// </summary>
        public const String Click = "Click";

        public const String ScrollToElement = "Scroll to element";

        /// <summary>
        /// Set value, Set checked and Set Selected Value all read their input from the same key,
        /// "value".
        /// </summary>
        public const String SetValue = "Set value";
        public const String SetValueValue = "value";

        public const String SetChecked = "Set checked";
        public const String SetCheckedValue = "value";

        public const String SetSelectedValue = "Set Selected Value";
        public const String SetSelectedValueValue = "value";

        public const String Close = "Close";
    }
}
