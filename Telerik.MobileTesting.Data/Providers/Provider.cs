/*
 * Names the data providers a manager can be built on; FileSystem is the only one.
 */
namespace Telerik.MobileTesting.Data.Providers
{
    public enum Provider
    {
        FileSystem
    }
}
