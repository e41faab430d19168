using System;

namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    /// <summary>
    /// Verifications for web apps, with the same strings as the hybrid table except that there is
    /// no text-content name key.
    /// </summary>
    public class WebVerificationDescriptors
    {
        public const String VerfiyAttribute = "Verify Attribute";
        public const String VerfiyAttributeAttribute = "Attribute";
        public const String VerfiyAttributeValue = "value";
        public const String VerfiyAttributeCompare = "compareType";

        public const String VerfiyTextContent = "Verify Text Content";
        public const String VerfiyTextContentValue = "value";
        public const String VerfiyTextContentCompare = "compareType";

        public const String VerfiyValue = "Verify Value";
        public const String VerfiyValueProperty = "Value";
        public const String VerfiyValueValue = "value";
        public const String VerfiyValueCompare = "compareType";

        public const String ElementExist = "Verify element exists";
        public const String ElementExistCompare = "exists";

        public const String ElementIsVisible = "Verify element is visible";
        public const String ElementIsVisibleCompare = "isVisible";

        public const String ElementIsChecked = "Verify element is checked";
        public const String ElementIsCheckedValue = "isChecked";
    }
}
