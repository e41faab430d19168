/*
 * The five test kinds: Android, IOS, Web and the two hybrid kinds.
 */
namespace Telerik.MobileTesting.Data.ObjectModel
{
    public enum TestType
    {
        Android,
        IOS,
        Web,
        HybridAndroid,
        HybridIOS
    }
}
