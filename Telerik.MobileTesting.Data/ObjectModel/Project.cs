/*
 * A Folder that is the root of a project. Its manager and settings are attached through internal
 * setters after construction. CodeItems and Tests are not stored lists; ChildrenOfType computes
 * them again on each read, so they follow later changes to the child items.
 */
using System.Collections.Generic;
using Telerik.MobileTesting.Data.Extensions;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// The root folder of a test project, with its settings and the manager that opened it.
    /// </summary>
    public class Project : Folder
    {
        public Project(string path)
            : base(path)
        {
        }

        public IEnumerable<CodeItem> CodeItems
        {
            get
            {
                return this.ChildrenOfType<CodeItem>();
            }
        }

        public Manager Manager { get; private set; }

        public ProjectSettings Settings { get; private set; }

        public IEnumerable<Test> Tests
        {
            get
            {
                return this.ChildrenOfType<Test>();
            }
        }

        internal void SetManager(Manager manager)
        {
            this.Manager = manager;
        }

        internal void SetSettings(ProjectSettings settings)
        {
            this.Settings = settings;
        }
    }
}
