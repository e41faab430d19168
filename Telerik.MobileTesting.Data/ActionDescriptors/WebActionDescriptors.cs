/*
 * Names the browser actions and their parameter keys. Tap uses the same strings as the Android and
 * iOS taps, Navigate to takes its address under "uri", and the element actions match
 * HybridActionDescriptors.
 */
using System;

namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    public class WebActionDescriptors
    {
        public const String Tap = "Tap";
        public const String TapType = "tapType";
        public const String TapCount = "tapCount";
        public const String TapLocationX = "X";
        public const String TapLocationY = "Y";

        public const String Navigate = "Navigate to";
        public const String NavigateUri = "uri";

        public const String Click = "Click";
        /// <summary>
        /// Unlike the other keys, ClickAsTap's value is a phrase with spaces, "replace with Tap".
        /// </summary>
        public const String ClickAsTap = "replace with Tap";

        public const String ScrollToElement = "Scroll to element";

        public const String SetValue = "Set value";
        public const String SetValueValue = "value";

        public const String SetChecked = "Set checked";
        public const String SetCheckedValue = "value";

        public const String SetSelectedValue = "Set Selected Value";
        public const String SetSelectedValueValue = "value";
    }
}
