namespace Telerik.MobileTesting.Data
{
    /// <summary>
    /// The platform a step's actions run on. Generic is a second name of IOS.
    /// </summary>
    public enum StepPlatform
    {
        Android,
        IOS,
        Hybrid,
        Web,
        Generic = IOS
    }
}
