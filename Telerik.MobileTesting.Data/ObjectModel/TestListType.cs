namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// The same names as <see cref="TestType"/>: a list's tests type is found by name.
    /// </summary>
    public enum TestListType
    {
        Android,
        IOS,
        Web,
        HybridAndroid,
        HybridIOS
    }
}
