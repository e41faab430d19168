/*
 * Names three actions, "Wait", "ScreenShot" and "Code", each with the one parameter key it uses.
 */
using System;

namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    public class CommonDescriptors
    {
        /// <summary>
        /// Plain "Wait" differs from the "Wait for ..." names in the platform wait classes, so it
        /// does not clash with them.
        /// </summary>
        public const String Wait = "Wait";
        public const String WaitTime = "waitTime";

        public const String ScreenShot = "ScreenShot";
        public const String ScreenShotFileName = "fileName";

        public const String Code = "Code";
        public const String CodeQualifiedName = "qualifiedName";
    }
}
