using System;

namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    /// <summary>
    /// Verification actions for Android. These names differ from the wait names only in their first
    /// word, so both tables can coexist in one lookup.
    /// </summary>
    public class AndroidVerificationDescriptors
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
