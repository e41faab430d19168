/*
 * Names the hybrid-app verification actions and their keys. Each of the three value checks pairs a
 * name key with "value" and "compareType", and each element check takes one key.
 */
using System;

namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    public class HybridVerificationDescriptors
    {
        public const String VerifyAttribute = "Verify Attribute";
        /// <summary>
        /// This key is "Attribute" with a capital A, while most keys here start in lowercase, so a
        /// case-sensitive lookup must use it exactly as written.
        /// </summary>
        public const String VerifyAttributeAttribute = "Attribute";
        public const String VerifyAttributeValue = "value";
        public const String VerifyAttributeCompare = "compareType";

        public const String VerifyTextContent = "Verify Text Content";
        public const String VerifyTextContentName = "textContent";
        public const String VerifyTextContentValue = "value";
        public const String VerifyTextContentCompare = "compareType";

        public const String VerifyValue = "Verify Value";
        /// <summary>
        /// VerifyValueProperty is "Value" and VerifyValueValue is "value"; they differ only by
        /// case, so a case-insensitive lookup would treat them as one key.
        /// </summary>
        public const String VerifyValueProperty = "Value";
        public const String VerifyValueValue = "value";
        public const String VerifyValueCompare = "compareType";

        public const String ElementExist = "Verify element exists";
        public const String ElementExistCompare = "exists";

        public const String ElementIsVisible = "Verify element is visible";
        public const String ElementIsVisibleCompare = "isVisible";

        /// <summary>
        /// Of the three element checks, only this one uses "isChecked".
        /// </summary>
        public const String ElementIsChecked = "Verify element is checked";
        public const String ElementIsCheckedValue = "isChecked";
    }
}
