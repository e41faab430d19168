/*
 * Names the Android verification actions and their parameter keys. The element checks use the same
 * strings as HybridVerificationDescriptors.
 */
using System;

namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    public class AndroidVerificationDescriptors
    {
        public const String VerifyProperty = "Verify property value";
        public const String VerifyPropertyProperty = "property";
        public const String VerifyPropertyValue = "value";
        /// <summary>
        /// The property check carries three keys: the property, the expected value and how the two
        /// are compared.
        /// </summary>
        public const String VerifyPropertyCompare = "compareType";

        public const String ElementExist = "Verify element exists";
        public const String ElementExistCompare = "exists";

        public const String ElementIsVisible = "Verify element is visible";
        public const String ElementIsVisibleCompare = "isVisible";
    }
}
