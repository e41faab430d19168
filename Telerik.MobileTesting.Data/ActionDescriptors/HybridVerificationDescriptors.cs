using System;

namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    /// <summary>
    /// Verifications for hybrid apps. Note the capitalised "Attribute" and "Value" keys next to
    /// lowercase "value"; keys are compared as written, so case matters.
    /// </summary>
    public class HybridVerificationDescriptors
    {
        public const String VerfiyAttribute = "Verify Attribute";
        public const String VerfiyAttributeAttribute = "Attribute";
        public const String VerfiyAttributeValue = "value";
        public const String VerfiyAttributeCompare = "compareType";

        public const String VerfiyTextContent = "Verify Text Content";
        /// <summary>
        /// This is the only text-content key here; the web table has no counterpart to it.
        /// </summary>
        public const String VerfiyTextContentName = "textContent";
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

        /// <summary>
        /// The key for the checked state is "isChecked", not "value".
        /// </summary>
        public const String ElementIsChecked = "Verify element is checked";
        public const String ElementIsCheckedValue = "isChecked";
    }
}
