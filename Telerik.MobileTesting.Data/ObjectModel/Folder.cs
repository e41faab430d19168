/*
 * Keeps a folder's path, name and parent, and the direct children in the order they were added.
 * AddChild sets the child's Parent before listing it, so the parent link and the list agree.
 * RemoveChild only drops the child from the list and leaves its Parent as it was. AddChild does
 * not check for duplicates, so adding the same item twice lists it twice.
 */
using System.Collections.Generic;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// A folder of the project and the items directly inside it.
    /// </summary>
    public class Folder : StorageItem
    {
        private readonly List<StorageItem> childItems;

        /// <summary>
        /// The name is the last path segment, so a path that ends in a separator, such as "C:\p\",
        /// gives an empty name.
        /// </summary>
        public Folder(string path)
            : this(path, System.IO.Path.GetFileName(path), null)
        {
        }

        public Folder(string path, string name, Folder parent)
        {
            this.childItems = new List<StorageItem>();
            this.Path = path;
            this.Name = name;
            this.Parent = parent;
        }

        public IEnumerable<StorageItem> ChildItems
        {
            get
            {
                return this.childItems;
            }
        }

        public override StorageItemType Type
        {
            get
            {
                return StorageItemType.Folder;
            }
        }

        internal void AddChild(StorageItem item)
        {
            item.Parent = this;
            this.childItems.Add(item);
        }

        internal void RemoveChild(StorageItem item)
        {
            this.childItems.Remove(item);
        }
    }
}
