/*
 * A folder that only overrides its storage type to ListsFolder; both constructors pass their
 * arguments unchanged to Folder.
 */
namespace Telerik.MobileTesting.Data.ObjectModel
{
    public class TestListsFolder : Folder
    {
        public TestListsFolder(string path)
            : base(path)
        {

        }

        public TestListsFolder(string path, string name, Folder parent)
            : base(path, name, parent)
        {

        }

        public override StorageItemType Type
        {
            get
            {
                return StorageItemType.ListsFolder;
            }
        }
    }
}
