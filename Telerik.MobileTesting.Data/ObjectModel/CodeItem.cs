namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// A code file of the project; Code holds its text.
    /// </summary>
    public class CodeItem : StorageItem
    {
        public CodeItem(string path, string name)
        {
            this.Path = path;
            this.Name = name;
        }

        public string Code { get; set; }

        public override StorageItemType Type
        {
            get
            {
                return StorageItemType.CodeItem;
            }
        }
    }
}
