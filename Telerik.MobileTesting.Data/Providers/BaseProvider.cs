/*
 * This is the base for project storage providers. It keeps the in-memory tests, test lists and
 * code items of the loaded project, owns a reporting and an interaction service, and declares the
 * async create, load, copy, move, rename, delete and save operations that subclasses implement.
 * Subclasses fill the protected lists and Root, and they raise the events through the protected On
 * methods. Close clears that state, shuts down both services and leaves them and Root null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Telerik.MobileTesting.Data.ExecutionResults;
using Telerik.MobileTesting.Data.ObjectModel;

namespace Telerik.MobileTesting.Data.Providers
{
    /// <summary>
    /// Provides properties for accessing a Project.
    /// </summary>
    internal abstract class BaseProvider
    {
        /// <summary>
        /// These extensions carry no leading dot, whereas CodeFileExtension returns one, such as
        /// ".cs".
        /// </summary>
        protected internal const string ListFileExtension = "mtlist";
        protected internal const string ProjectSettings = "Settings.mt";
        protected internal const string ResultFileExtension = "mtresult";
        protected internal const string TestFileExtension = "mttest";

        /// <summary>
        /// The list references never change; subclasses change only their contents, which the
        /// public properties expose as IEnumerable.
        /// </summary>
        protected readonly List<CodeItem> codeItems;
        protected readonly List<TestList> testLists;
        protected readonly List<Test> tests;

        #region Events

        /// <summary>
        /// This event is raised when Project is loaded.
        /// </summary>
        public event Action<Project> ProjectLoaded;

        /// <summary>
        /// This event is raised when Test is created.
        /// </summary>
        public event Action<Test> TestCreated;

        /// <summary>
        /// This event is raised when Test is deleted.
        /// </summary>
        public event Action<Test> TestDeleted;

        /// <summary>
        /// This event is raised when a Test is loaded.
        /// </summary>
        public event Action<Test> TestLoaded;

        /// <summary>
        /// This event is raised when Tests are loaded.
        /// </summary>
        public event Action TestsLoaded;
        #endregion

        public BaseProvider()
        {
            tests = new List<Test>();
            testLists = new List<TestList>();
            codeItems = new List<CodeItem>();

            // GetType gives the runtime type, so the reporting service is named after the concrete
            // subclass, not BaseProvider.
            ReportingService = new Reporting.DataReportingService(this.GetType().FullName);
            InteractionService = new Interactions.GenericUserInteractionService();
        }

        public virtual string CodeFileExtension
        {
            get
            {
                // Reads Root.Settings, so it needs a loaded project; a project with no code
                // language yields an empty string.
                if (Root.Settings.CodeLanguage == ProjectCodeLanguage.None)
                {
                    return string.Empty;
                }

                // Every language other than None and CSharp maps to ".vb".
                return
                    Root.Settings.CodeLanguage == ProjectCodeLanguage.CSharp ? ".cs" : ".vb";
            }
        }

        public IEnumerable<CodeItem> CodeItems
        {
            get
            {
                return this.codeItems;
            }
        }

        /// <summary>
        /// Gets the <see cref="Interactions.IUserInteractionService"/> instance.
        /// </summary>
        public Interactions.IUserInteractionService InteractionService { get; private set; }

        /// <summary>
        /// Gets the <see cref="Reporting.IDataReportingService"/> instance.
        /// </summary>
        public Reporting.IDataReportingService ReportingService { get; private set; }

        /// <summary>
        /// Gets the <see cref="ObjectModel.Project"/> instance which is loaded.
        /// </summary>
        public Project Root { get; protected set; }

        public abstract ResultsFolder ResultsFolder { get; }

        public IEnumerable<TestList> TestLists
        {
            get
            {
                return testLists;
            }
        }

        public IEnumerable<Test> Tests
        {
            get
            {
                return this.tests;
            }
        }

        /// <summary>
        /// A new array is built on each access; the names are lower case because SkipFolder lowers
        /// the folder name before comparing.
        /// </summary>
        protected string[] ReservedFolders
        {
            get
            {
                return new string[] { "bin", "results", "testlists" };
            }
        }

        #region Public API

        public abstract Task<StorageItem> CopyItemAsync(StorageItem itemToCopy, Folder parent);

        public abstract Task<CodeItem> CreateCodeItemAsync(string name, string codeBase, StorageItem parent);

        public abstract Task<Folder> CreateFolderAsync(string name, Folder parent);

        public abstract Task<Project> CreateProjectAsync(string path);

        public abstract Task<Test> CreateTestAsync(string name, Folder parent, TestType testType);

        public abstract Task<TestList> CreateTestListAsync(string name, TestListType listType);

        public abstract Task<bool> DeleteCodeItemAsync(CodeItem codeItem);

        public abstract Task<bool> DeleteFolderAsync(Folder folder);

        public abstract Task<bool> DeleteTestAsync(Test test);

        public abstract Task<bool> DeleteTestListAsync(TestList testList);

        public abstract Task<Project> LoadProjectAsync(string path);

        public abstract Task<AgentResult[]> LoadResultsAsync(string path);

        public abstract Task<bool> MoveItemAsync(StorageItem item, Folder newParent);

        /// <summary>
        /// The services are shut down before their references are cleared, and the lists are
        /// emptied rather than replaced, since they are readonly.
        /// </summary>
        public virtual void Close()
        {
            tests.Clear();
            testLists.Clear();
            codeItems.Clear();

            ReportingService.ShutDown();
            ReportingService = null;

            InteractionService.ShutDown();
            InteractionService = null;

            // Detaches every handler of these three events, so listeners from a closed project are
            // not called again.
            ProjectLoaded = null;
            TestLoaded = null;
            TestsLoaded = null;

            Root = null;
        }

        public abstract Task<bool> RenameItemAsync(StorageItem item, string newName);

        public abstract Task<bool> SaveItemsAsync(IEnumerable<StorageItem> items);

        public abstract Task<bool> SaveProjectAsync(Project project);

        #endregion // public API

        protected virtual bool SkipFolder(string folderName)
        {
            // The match ignores case, so "Bin" or "RESULTS" is skipped as well; a null name throws
            // on ToLower.
            return this.ReservedFolders.Contains(folderName.ToLower());
        }

        #region Event invokers

        /// <summary>Invokes the <see cref="ProjectLoaded"/> event.</summary>
        protected virtual void OnProjectLoaded(Project project)
        {
            // Each invoker checks for subscribers first, so raising an event that has no handlers
            // does nothing.
            if (ProjectLoaded != null)
            {
                ProjectLoaded(project);
            }
        }

        /// <summary>Invokes the <see cref="TestCreated"/> event.</summary>
        protected virtual void OnTestCreated(Test test)
        {
            if (TestCreated != null)
            {
                TestCreated(test);
            }
        }

        /// <summary>Invokes the <see cref="TestDeleted"/> event.</summary>
        protected virtual void OnTestDeleted(Test test)
        {
            if (TestDeleted != null)
            {
                TestDeleted(test);
            }
        }

        /// <summary>Invokes the <see cref="TestLoaded"/> event.</summary>
        protected virtual void OnTestLoaded(Test test)
        {
            if (TestLoaded != null)
            {
                TestLoaded(test);
            }
        }

        /// <summary>Invokes the <see cref="TestsLoaded"/> event.</summary>
        protected virtual void OnTestsLoaded()
        {
            if (TestsLoaded != null)
            {
                TestsLoaded();
            }
        }
        #endregion // Event invokers
    }
}
