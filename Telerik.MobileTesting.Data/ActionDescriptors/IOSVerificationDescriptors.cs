/*
 * Holds the constant action names and parameter keys for iOS verification steps: a property-value
 * check with property, value and compareType keys, plus existence and visibility checks.
 */
using System;

namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    /// <summary>
    /// Verifications for iOS, with the same strings as Android.
    /// </summary>
    public class IOSVerificationDescriptors
    {
        public const String VerifyProperty = "Verify property value";
        public const String VerifyPropertyProperty = "property";
        public const String VerifyPropertyValue = "value";
        public const String VerifyPropertyCompare = "compareType";

        /// <summary>
        /// These two names match the web table's existence and visibility names.
        /// </summary>
        public const String ElementExist = "Verify element exists";
        public const String ElementExistCompare = "exists";

        public const String ElementIsVisible = "Verify element is visible";
        public const String ElementIsVisibleCompare = "isVisible";
    }
}
