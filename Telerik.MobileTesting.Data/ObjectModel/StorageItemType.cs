/*
 * Flags for the kinds of stored item; ListsFolder is 16 | 1 = 17, so it also carries the Folder
 * bit.
 */
using System;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    [Flags]
    public enum StorageItemType
    {
        Folder = 1,
        Test = 2,
        TestList = 4,
        CodeItem = 8,
        ListsFolder = 16 | Folder
    }
}
