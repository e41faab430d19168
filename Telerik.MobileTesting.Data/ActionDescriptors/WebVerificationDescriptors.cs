/*
 * Declares constant action names and parameter keys for web verification steps: attribute,
 * text-content and value checks that each take value and compareType keys, plus existence,
 * visibility and checked-state checks.
 */
using System;

namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    /// <summary>
    /// Verifications for web apps, with the same strings as the hybrid table except that there is
    /// no text-content name key.
    /// </summary>
    public class WebVerificationDescriptors
    {
        public const String VerifyAttribute = "Verify Attribute";
        /// <summary>
        /// Capitalised, unlike the lowercase value key just below, so the two keys stay distinct.
        /// </summary>
        public const String VerifyAttributeAttribute = "Attribute";
        public const String VerifyAttributeValue = "value";
        public const String VerifyAttributeCompare = "compareType";

        /// <summary>
        /// Unlike the attribute and value checks, this one declares no key naming what is compared.
        /// </summary>
        public const String VerifyTextContent = "Verify Text Content";
        public const String VerifyTextContentValue = "value";
        public const String VerifyTextContentCompare = "compareType";

        public const String VerifyValue = "Verify Value";
        public const String VerifyValueProperty = "Value";
        public const String VerifyValueValue = "value";
        public const String VerifyValueCompare = "compareType";

        public const String ElementExist = "Verify element exists";
        public const String ElementExistCompare = "exists";

        public const String ElementIsVisible = "Verify element is visible";
        public const String ElementIsVisibleCompare = "isVisible";

        /// <summary>
        /// The checked state has only the isChecked key and no compareType key.
        /// </summary>
        public const String ElementIsChecked = "Verify element is checked";
        public const String ElementIsCheckedValue = "isChecked";
    }
}
