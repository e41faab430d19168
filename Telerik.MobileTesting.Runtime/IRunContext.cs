namespace Telerik.MobileTesting.Runtime
{
    using Framework;

    /// <summary>
    /// What test code sees of the current run.
    /// </summary>
    public interface IRunContext
    {
        Device Device { get; }
    }
}
