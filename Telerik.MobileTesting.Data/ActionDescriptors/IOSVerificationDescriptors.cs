using System;

namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    /// <summary>
    /// Verifications for iOS, with the same strings as Android.
    /// </summary>
    public class IOSVerificationDescriptors
    {
        public const String VerfiyProperty = "Verify property value";
        public const String VerfiyPropertyProperty = "property";
        public const String VerfiyPropertyValue = "value";
        public const String VerfiyPropertyCompare = "compareType";

        public const String ElementExist = "Verify element exists";
        public const String ElementExistCompare = "exists";

        public const String ElementIsVisible = "Verify element is visible";
        public const String ElementIsVisibleCompare = "isVisible";
    }
}
