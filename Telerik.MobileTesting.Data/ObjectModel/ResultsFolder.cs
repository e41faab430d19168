namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// The project's folder of run results.
    /// </summary>
    public class ResultsFolder : Folder
    {
        public ResultsFolder(string path)
            : base(path)
        {
        }
    }
}
