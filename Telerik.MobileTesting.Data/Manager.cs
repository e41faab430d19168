/*
 * Puts a data provider and an elements provider behind one facade. Most members simply pass their
 * calls to the data provider. The constructor subscribes to the data provider's project-loaded,
 * test-deleted and test-created events, so loaded projects are bound to this manager and screen
 * element groups follow test creation and deletion. A project returned from create or load is
 * bound to this manager if it has none, and loading also merges element groups for every test.
 * Close unbinds the root and drops both providers, and after that the manager cannot be used.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Data.Reporting;
using Telerik.MobileTesting.Data.Providers;
using Telerik.MobileTesting.Data.ExecutionResults;
using Telerik.MobileTesting.Data.Interactions;

namespace Telerik.MobileTesting.Data
{
    public class Manager
    {
		#region Events

		/// <summary>
		/// Handlers are added to and removed from the data provider's own event, so they are stored
		/// there and raised by the provider, not by this class.
		/// </summary>
		public event Action<Test> TestLoaded
		{
			add
			{
				this.dataProvider.TestLoaded += value;
			}
			remove
			{
				this.dataProvider.TestLoaded -= value;
			}
		}

		public event Action TestsLoaded
		{
			add
			{
				this.dataProvider.TestsLoaded += value;
			}
			remove
			{
				this.dataProvider.TestsLoaded -= value;
			}
		}

		public event Action<Test> TestDeleted
		{
			add
			{
				this.dataProvider.TestDeleted += value;
			}
			remove
			{
				this.dataProvider.TestDeleted -= value;
			}
		}

		public event Action<TestScreenGroups> ElementsGroupAdded
		{
			add
			{
				this.elementsProvider.ElementsGroupAdded += value;
			}
			remove
			{
				this.elementsProvider.ElementsGroupAdded -= value;
			}
		}

		public event Action<TestScreenGroups> ElementsGroupRemoved
		{
			add
			{
				this.elementsProvider.ElementsGroupRemoved += value;
			}
			remove
			{
				this.elementsProvider.ElementsGroupRemoved -= value;
			}
		}

		/// <summary>
		/// Unlike the forwarded events, this one is raised by the manager, from the handler that
		/// the constructor attaches to the data provider's ProjectLoaded.
		/// </summary>
		public event Action<Project> ProjectLoaded;


		#endregion

		#region Properties

		public IDataReportingService TestsReportingService
		{
			get
			{
				return this.DataProvider.ReportingService;
			}
		}

		public IUserInteractionService InteractionService
		{
			get
			{
				return this.dataProvider.InteractionService;
			}
		}

		/// <summary>
		/// Each of these properties reads the provider's current value on every access, so callers
		/// see its live collections rather than a snapshot.
		/// </summary>
		public IEnumerable<TestScreenGroups> MergedElements
		{
			get
			{
				return this.ElementsProvider.MergedGroups;
			}
		}

		public IEnumerable<Test> Tests
		{
			get
			{
				return this.DataProvider.Tests;
			}
		}

		public IEnumerable<TestList> TestLists
		{
			get
			{
				return DataProvider.TestLists;
			}
		}

		public IEnumerable<CodeItem> CodeItems
		{
			get
			{
				return this.DataProvider.CodeItems;
			}
		}

		public Project Root
		{
			get
			{
				return this.dataProvider.Root;
			}
		}

		public ResultsFolder ResultsFolder
		{
			get
			{
				return this.dataProvider.ResultsFolder;
			}
		}
		
		#endregion
		
		internal BaseProvider DataProvider
		{
			get
			{
				return this.dataProvider;
			}
		}

		internal ElementsProvider ElementsProvider
		{
			get
			{
				return this.elementsProvider;
			}
		}

		private BaseProvider dataProvider;
		private ElementsProvider elementsProvider;

        /// <summary>
        /// Only Provider.FileSystem assigns a data provider, and the subscriptions below
        /// dereference it, so FileSystem is the value this constructor works with.
        /// </summary>
        public Manager(Provider provider)
        {
            switch (provider)
            {
                case Provider.FileSystem:
					this.dataProvider = new FileSystemProvider();
                    break;
            }

			this.elementsProvider = new ElementsProvider();

			this.dataProvider.ProjectLoaded += (p) =>
			{
				// A project already bound to a manager keeps that manager; only an unbound project
				// is attached to this one, and that happens before any subscriber sees it.
				if (p.Manager == null)
				{
					p.SetManager(this);
				}

				// With no subscribers the event field is null, so this check skips raising it.
				if (ProjectLoaded != null)
				{
					ProjectLoaded(p);
				}
			};

			this.dataProvider.TestDeleted += (test) =>
			{
				// The returned task is not awaited, so the handler returns while the deleted
				// test's element groups may still be in the middle of being removed.
				this.elementsProvider.RemoveElementsAsync(test);
			};

			this.dataProvider.TestCreated += (test) =>
			{
				// As with deletion, merging for a newly created test runs without being awaited
				// here.
				this.elementsProvider.MergeElementsAsync(test);
			};
		}

		public async Task<Project> CreateProjectAsync(string path)
		{
			var project = await this.DataProvider.CreateProjectAsync(path);
			// Same binding rule as the loaded-project handler: a manager that is already set is
			// left untouched.
			if (project.Manager == null)
			{
				project.SetManager(this);
			}

			return project;
		}

        public async Task<Project> LoadProjectAsync(string path)
        {
			var project = await this.DataProvider.LoadProjectAsync(path);
			if (project.Manager == null)
			{
				project.SetManager(this);
			}

			// Runs after the project is bound and merges groups for all tests the provider now
			// exposes, so the returned task completes only after that merge is done.
			await this.ElementsProvider.MergeElementsAsync(this.Tests);

			return project;
        }

        public async Task<bool> SaveProjectAsync(Project project)
        {
            return await this.dataProvider.SaveProjectAsync(project);
        }

        public async Task<bool> SaveItemsAsync(IEnumerable<StorageItem> items)
        {
            return await this.DataProvider.SaveItemsAsync(items);
        }

        public async Task<Test> CreateTestAsync(string name, Folder parent, TestType testType)
        {
            return await this.DataProvider.CreateTestAsync(name, parent, testType);
        }

        public async Task<bool> DeleteTestAsync(Test test)
        {
            return await this.DataProvider.DeleteTestAsync(test);
        }

        public async Task<Folder> CreateFolderAsync(string name, Folder parent)
        {
            return await this.dataProvider.CreateFolderAsync(name, parent);
        }

        public async Task<bool> DeleteFolderAsync(Folder folder)
        {
            return await this.dataProvider.DeleteFolderAsync(folder);
        }

        public async Task<TestList> CreateTestListAsync(string name, TestListType listType)
        {
            return await this.DataProvider.CreateTestListAsync(name, listType);
        }

        public async Task<bool> DeleteTestListAsync(TestList list)
        {
            return await this.DataProvider.DeleteTestListAsync(list);
        }

        public async Task<CodeItem> CreateCodeItemAsync(string name, string codeBase, StorageItem parent)
        {
            return await this.dataProvider.CreateCodeItemAsync(name, codeBase, parent);
        }

        public async Task<bool> DeleteCodeItemAsync(CodeItem codeItem)
        {
            return await this.DataProvider.DeleteCodeItemAsync(codeItem);
        }

        public async Task<bool> MoveItemAsync(StorageItem item, Folder newParent)
        {
            return await this.dataProvider.MoveItemAsync(item, newParent);
        }

        public async Task<bool> RenameItemAsync(StorageItem item, string newName)
        {
            return await this.dataProvider.RenameItemAsync(item, newName);
        }

		public async Task<bool> MergeElements(Test test)
		{
			return await this.ElementsProvider.MergeElementsAsync(test);
		}

		public async Task<bool> RemoveElements(Test test)
		{
			return await this.ElementsProvider.RemoveElementsAsync(test);
		}

		/// <summary>
		/// Merges every test in enumeration order; a test that already has a group is left as it is.
		/// </summary>
		public async Task RefreshElements()
		{
			// Tests are merged one at a time; each merge is awaited before the next test is read
			// from the enumeration.
			var enumerator = this.Tests.GetEnumerator();

			while (enumerator.MoveNext())
			{
				var test = enumerator.Current;
				await this.MergeElements(test);
			}
		}

		public async Task<StorageItem> CopyItemAsync(StorageItem item, Folder parent)
		{
			return await this.DataProvider.CopyItemAsync(item, parent);
		}

        public async Task<AgentResult[]> LoadResultsAsync(string path)
        {
            return await this.DataProvider.LoadResultsAsync(path);
        }

        public void Close()
        {
            // With no loaded project, Close returns early and leaves both providers in place.
            if (this.Root == null)
            {
                return;
            }

            // The root's settings and manager are cleared before the provider is closed.
            this.Root.SetSettings(null);
            this.Root.SetManager(null);

            this.dataProvider.Close();
            // After this, any member that reaches a provider, including the add and remove of the
            // forwarded events, would dereference null, so the manager must not be reused.
            this.dataProvider = null;
            this.elementsProvider = null;
        }
    }
}
