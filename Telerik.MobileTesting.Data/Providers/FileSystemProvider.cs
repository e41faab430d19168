/*
 * Maps project operations onto the file system, running each one on the thread pool through
 * Task.Run. Load rebuilds the whole in-memory tree and the shared lists of tests, test lists and
 * code items. Every other method keeps the folder tree, those lists and the files on disk in step
 * with each other. Root, the lists folder and the results folder exist only after Load, so a
 * project must be loaded or created before the other calls are made. New items are written at once
 * through Save. Moves and renames go through Relocate, and copies go through Copy. Events such as
 * OnTestLoaded and OnTestCreated are raised on the worker thread.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Telerik.MobileTesting.Data.ExecutionResults;
using Telerik.MobileTesting.Data.Extensions;
using Telerik.MobileTesting.Data.ObjectModel;

namespace Telerik.MobileTesting.Data.Providers
{
    /// <summary>
    /// Keeps a project in a folder: Settings.mt at the root, tests as *.mttest files in any folder
    /// but the reserved ones, each test's code-behind beside it, lists in TestLists and results in
    /// Results.
    /// </summary>
    internal class FileSystemProvider : BaseProvider
    {
        /// <summary>
        /// Reserved folder names under the project root, one for test lists and one for run
        /// results.
        /// </summary>
        private const string ResultsFolderName = "Results";
        private const string TestListsFolderName = "TestLists";

        /// <summary>
        /// Both are set by Load and stay null until a project has been loaded or created.
        /// </summary>
        private ResultsFolder resultsFolder;
        private TestListsFolder listsFolder;

        public FileSystemProvider()
        {
        }

        public override ResultsFolder ResultsFolder
        {
            get
            {
                return this.resultsFolder;
            }
        }

        #region Project

        /// <summary>
        /// Writes a settings file with C# as the language, creates the lists and results folders,
        /// then loads the folder the same way LoadProjectAsync does. If the folder already holds a
        /// project, its settings file is overwritten.
        /// </summary>
        public override Task<Project> CreateProjectAsync(string path)
        {
            return Task.Run(() =>
            {
                Directory.CreateDirectory(path);
                var settings = new ProjectSettings { CodeLanguage = ProjectCodeLanguage.CSharp };
                File.WriteAllText(Path.Combine(path, ProjectSettings), JsonConvert.SerializeObject(settings, Formatting.Indented));
                Directory.CreateDirectory(Path.Combine(path, TestListsFolderName));
                Directory.CreateDirectory(Path.Combine(path, ResultsFolderName));

                return this.Load(path);
            });
        }

        public override Task<Project> LoadProjectAsync(string path)
        {
            return Task.Run(() => this.Load(path));
        }

        /// <summary>
        /// Writes the settings, then every item that ChildrenOfType yields from the project. Save
        /// writes only tests, lists and code items.
        /// </summary>
        public override Task<bool> SaveProjectAsync(Project project)
        {
            return Task.Run(() =>
            {
                File.WriteAllText(Path.Combine(project.Path, ProjectSettings), JsonConvert.SerializeObject(project.Settings, Formatting.Indented));
                this.Save(project.ChildrenOfType<StorageItem>());
                return true;
            });
        }

        public override Task<bool> SaveItemsAsync(IEnumerable<StorageItem> items)
        {
            return Task.Run(() =>
            {
                this.Save(items);
                return true;
            });
        }

        /// <summary>
        /// Reads the whole file as a JSON array of agent results; a missing or unreadable file ends
        /// as a faulted task.
        /// </summary>
        public override Task<AgentResult[]> LoadResultsAsync(string path)
        {
            return Task.Run(() => JsonConvert.DeserializeObject<AgentResult[]>(File.ReadAllText(path)));
        }

        #endregion

        #region Tests, folders, lists and code

        public override Task<Test> CreateTestAsync(string name, Folder parent, TestType testType)
        {
            return Task.Run(() =>
            {
                // The file is named after the test: the name "Login" in folder P gives P\Login
                // plus "." and the test extension.
                var test = new Test(Path.Combine(parent.Path, name + "." + TestFileExtension), name, testType);
                test.Id = System.Guid.NewGuid();
                // AddTest writes the file at once and raises OnTestCreated.
                this.AddTest(test, parent);
                return test;
            });
        }

        public override Task<bool> DeleteTestAsync(Test test)
        {
            return Task.Run(() =>
            {
                this.RemoveTest(test);
                return true;
            });
        }

        public override Task<Folder> CreateFolderAsync(string name, Folder parent)
        {
            return Task.Run(() =>
            {
                var folder = new Folder(Path.Combine(parent.Path, name), name, parent);
                // The folder is created on disk before it joins the tree; an existing directory is
                // reused without error.
                Directory.CreateDirectory(folder.Path);
                parent.AddChild(folder);
                return folder;
            });
        }

        public override Task<bool> DeleteFolderAsync(Folder folder)
        {
            return Task.Run(() =>
            {
                // ToList takes a snapshot, because RemoveTest removes each test from its folder's
                // child list while the loop runs.
                foreach (var test in folder.ChildrenOfType<Test>().ToList())
                {
                    this.RemoveTest(test);
                }

                // Only the shared list is updated here; the files themselves go with the recursive
                // directory delete below.
                foreach (var codeItem in folder.ChildrenOfType<CodeItem>())
                {
                    this.codeItems.Remove(codeItem);
                }

                Directory.Delete(folder.Path, true);
                ((Folder)folder.Parent).RemoveChild(folder);
                return true;
            });
        }

        public override Task<TestList> CreateTestListAsync(string name, TestListType listType)
        {
            return Task.Run(() =>
            {
                // A list always goes into the lists folder, whatever its name. It is saved at
                // once, so the file exists before the list is returned.
                var list = new TestList(name, Path.Combine(this.listsFolder.Path, name + "." + ListFileExtension), listType);
                list.Id = System.Guid.NewGuid();
                this.listsFolder.AddChild(list);
                this.testLists.Add(list);
                this.Save(new StorageItem[] { list });
                return list;
            });
        }

        public override Task<bool> DeleteTestListAsync(TestList testList)
        {
            return Task.Run(() =>
            {
                File.Delete(testList.Path);
                this.listsFolder.RemoveChild(testList);
                this.testLists.Remove(testList);
                return true;
            });
        }

        /// <summary>
        /// With a test as parent the code file is that test's code-behind: it takes the test file's
        /// name and sits beside it.
        /// </summary>
        public override Task<CodeItem> CreateCodeItemAsync(string name, string codeBase, StorageItem parent)
        {
            return Task.Run(() =>
            {
                var test = parent as Test;
                // A code-behind goes into its test's folder. Otherwise the parent must itself be a
                // folder, or the cast throws.
                var folder = test != null ? (Folder)test.Parent : (Folder)parent;
                if (test != null)
                {
                    // For a test at P\Login plus the test extension, the name becomes "Login",
                    // whatever name was passed.
                    name = Path.GetFileNameWithoutExtension(test.Path);
                }

                // CodeFileExtension carries its own dot, unlike the test and list extensions,
                // which are joined with ".".
                var codeItem = new CodeItem(Path.Combine(folder.Path, name + this.CodeFileExtension), name) { Code = codeBase };
                codeItem.Id = System.Guid.NewGuid();
                File.WriteAllText(codeItem.Path, codeBase);
                folder.AddChild(codeItem);
                this.codeItems.Add(codeItem);
                if (test != null)
                {
                    test.CodeBehind = codeItem;
                }

                return codeItem;
            });
        }

        public override Task<bool> DeleteCodeItemAsync(CodeItem codeItem)
        {
            return Task.Run(() =>
            {
                File.Delete(codeItem.Path);
                ((Folder)codeItem.Parent).RemoveChild(codeItem);
                this.codeItems.Remove(codeItem);
                // Any test that still points at the deleted item loses its code-behind link.
                foreach (var test in this.tests.Where(t => t.CodeBehind == codeItem))
                {
                    test.CodeBehind = null;
                }

                return true;
            });
        }

        public override Task<bool> MoveItemAsync(StorageItem item, Folder newParent)
        {
            return Task.Run(() =>
            {
                this.Relocate(item, newParent, item.Name);
                return true;
            });
        }

        public override Task<bool> RenameItemAsync(StorageItem item, string newName)
        {
            return Task.Run(() =>
            {
                // A list is not moved on disk. Its old file is deleted and it is written anew
                // under the new name, in the directory taken from the old path before Path
                // changes.
                if (item is TestList)
                {
                    File.Delete(item.Path);
                    item.Name = newName;
                    item.Path = Path.Combine(Path.GetDirectoryName(item.Path), newName + "." + ListFileExtension);
                    this.Save(new[] { item });
                }
                else
                {
                    // Every other item is relocated within the folder it is already in.
                    this.Relocate(item, (Folder)item.Parent, newName);
                }

                return true;
            });
        }

        /// <summary>
        /// The copy gets new ids, and a free name when its name is taken in the target folder.
        /// </summary>
        public override Task<StorageItem> CopyItemAsync(StorageItem itemToCopy, Folder parent)
        {
            return Task.Run(() => this.Copy(itemToCopy, parent));
        }

        #endregion

        #region Helpers

        private Project Load(string path)
        {
            string settingsPath = Path.Combine(path, ProjectSettings);
            if (!File.Exists(settingsPath))
            {
                // Without the settings file the folder is rejected before any shared state is
                // cleared.
                throw new FileNotFoundException(string.Format("'{0}' is not a project: {1} is missing.", path, ProjectSettings), settingsPath);
            }

            // The lists are cleared so that a second load on the same provider does not keep items
            // of the previous project.
            this.tests.Clear();
            this.testLists.Clear();
            this.codeItems.Clear();

            // Trimming the trailing separator gives the root a real name: "C:\p\" becomes "C:\p",
            // named "p" instead of "".
            var project = new Project(Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar));
            project.SetSettings(JsonConvert.DeserializeObject<ProjectSettings>(File.ReadAllText(settingsPath)));
            this.Root = project;

            this.LoadFolder(project);

            // The lists folder joins the project after LoadFolder has run. It is created if
            // missing, so a project without it still opens.
            this.listsFolder = new TestListsFolder(Path.Combine(project.Path, TestListsFolderName), TestListsFolderName, project);
            Directory.CreateDirectory(this.listsFolder.Path);
            project.AddChild(this.listsFolder);
            foreach (var file in Directory.GetFiles(this.listsFolder.Path, "*." + ListFileExtension))
            {
                var list = JsonConvert.DeserializeObject<TestList>(File.ReadAllText(file));
                // The path comes from the file that was found, not from the JSON inside it.
                list.Path = file;
                this.listsFolder.AddChild(list);
                this.testLists.Add(list);
            }

            // Only Parent is set. The results folder is not added to the project's children, so
            // walks over ChildItems and project saves never reach it.
            this.resultsFolder = new ResultsFolder(Path.Combine(project.Path, ResultsFolderName));
            this.resultsFolder.Parent = project;

            // OnTestsLoaded runs after every folder and list has been read, and before
            // OnProjectLoaded.
            this.OnTestsLoaded();
            this.OnProjectLoaded(project);
            return project;
        }

        private void LoadFolder(Folder folder)
        {
            // Tests are read before code files, so each code file can find its test. Ordering by
            // path keeps the load order stable.
            foreach (var file in Directory.GetFiles(folder.Path, "*." + TestFileExtension).OrderBy(f => f))
            {
                var test = new Test(file, JToken.Parse(File.ReadAllText(file)));
                folder.AddChild(test);
                this.tests.Add(test);
                this.OnTestLoaded(test);
            }

            // With an empty extension the pattern would be "*" and match every file, so in that
            // case no code files are looked for.
            if (this.CodeFileExtension.Length > 0)
            {
                foreach (var file in Directory.GetFiles(folder.Path, "*" + this.CodeFileExtension).OrderBy(f => f))
                {
                    var codeItem = new CodeItem(file, Path.GetFileNameWithoutExtension(file)) { Code = File.ReadAllText(file) };
                    folder.AddChild(codeItem);
                    this.codeItems.Add(codeItem);

                    // A code file P\Login plus the code extension maps to P\Login plus "." and the
                    // test extension. Only a test with exactly that path takes it as its
                    // code-behind.
                    string testPath = Path.ChangeExtension(file, TestFileExtension);
                    var test = this.tests.FirstOrDefault(t => t.Path == testPath);
                    if (test != null)
                    {
                        test.CodeBehind = codeItem;
                    }
                }
            }

            foreach (var directory in Directory.GetDirectories(folder.Path).OrderBy(d => d))
            {
                string name = Path.GetFileName(directory);
                // Folders for which SkipFolder returns true are left out, together with everything
                // inside them.
                if (this.SkipFolder(name))
                {
                    continue;
                }

                var child = new Folder(directory, name, folder);
                folder.AddChild(child);
                this.LoadFolder(child);
            }
        }

        private void AddTest(Test test, Folder parent)
        {
            // The test joins the tree and the shared list before Save writes its file; the new
            // test is announced last.
            parent.AddChild(test);
            this.tests.Add(test);
            this.Save(new StorageItem[] { test });
            this.OnTestCreated(test);
        }

        private void RemoveTest(Test test)
        {
            // The test file and its code-behind file are deleted before the in-memory links to
            // them are removed.
            File.Delete(test.Path);
            if (test.HasCodeBehind)
            {
                File.Delete(test.CodeBehind.Path);
                ((Folder)test.CodeBehind.Parent).RemoveChild(test.CodeBehind);
                this.codeItems.Remove(test.CodeBehind);
            }

            ((Folder)test.Parent).RemoveChild(test);
            this.tests.Remove(test);
            this.OnTestDeleted(test);
        }

        /// <summary>
        /// Moves or renames an item on disk; a test takes its code-behind along and a folder the
        /// paths of everything inside it.
        /// </summary>
        private void Relocate(StorageItem item, Folder newParent, string newName)
        {
            // Read before anything changes, because AddChild at the end resets Parent.
            var oldParent = (Folder)item.Parent;
            var folder = item as Folder;
            if (folder != null)
            {
                string newPath = Path.Combine(newParent.Path, newName);
                Directory.Move(folder.Path, newPath);
                // folder.Path is read before ReplacePaths changes it, so it serves as the old
                // prefix for every path underneath.
                this.ReplacePaths(folder, folder.Path, newPath);
            }
            else
            {
                // Moving the test "Login" to folder Q gives Q\Login plus "." and the test
                // extension; a code item just appends its own dotted extension.
                string extension = item is Test ? "." + TestFileExtension : this.CodeFileExtension;
                string newPath = Path.Combine(newParent.Path, newName + extension);
                File.Move(item.Path, newPath);
                item.Path = newPath;

                var test = item as Test;
                if (test != null && test.HasCodeBehind)
                {
                    // The code-behind follows with the same folder and name, so it still matches
                    // the test by file name.
                    this.Relocate(test.CodeBehind, newParent, newName);
                }
            }

            item.Name = newName;
            // On a rename the old and new parent are the same folder, so the item moves to the end
            // of its child list.
            oldParent.RemoveChild(item);
            newParent.AddChild(item);
            if (item is Test)
            {
                // Only a test is written again, at its new path, after the move.
                this.Save(new[] { item });
            }
        }

        private void ReplacePaths(StorageItem item, string oldPath, string newPath)
        {
            // With old "P\A" and new "P\B", the child "P\A\t" becomes "P\B\t", and the folder
            // "P\A" itself becomes "P\B".
            item.Path = newPath + item.Path.Substring(oldPath.Length);
            var folder = item as Folder;
            if (folder != null)
            {
                foreach (var child in folder.ChildItems)
                {
                    this.ReplacePaths(child, oldPath, newPath);
                }
            }
        }

        private StorageItem Copy(StorageItem item, Folder parent)
        {
            string name = item.Name;
            // Numbers are appended until the name is free among children of the same type: "Login"
            // taken gives "Login1", then "Login2". A folder and a test may share a name.
            for (int number = 1; parent.ChildItems.Any(c => c.Name == name && c.GetType() == item.GetType()); number++)
            {
                name = item.Name + number;
            }

            var test = item as Test;
            if (test != null)
            {
                var copy = test.DeepCopy();
                copy.Name = name;
                copy.MappedTo = test.MappedTo;
                copy.Path = Path.Combine(parent.Path, name + "." + TestFileExtension);
                // AddTest writes the copied test and raises OnTestCreated, just as for a new test.
                this.AddTest(copy, parent);
                return copy;
            }

            var folder = item as Folder;
            if (folder != null)
            {
                var copy = new Folder(Path.Combine(parent.Path, name), name, parent);
                Directory.CreateDirectory(copy.Path);
                parent.AddChild(copy);
                // Code items are not copied with a folder; only tests and subfolders are copied,
                // recursively.
                foreach (var child in folder.ChildItems.Where(c => !(c is CodeItem)).ToList())
                {
                    this.Copy(child, copy);
                }

                return copy;
            }

            var codeCopy = ((CodeItem)item).DeepCopy();
            codeCopy.Name = name;
            codeCopy.Path = Path.Combine(parent.Path, name + this.CodeFileExtension);
            // A copied code item is written at once and joins the shared list.
            File.WriteAllText(codeCopy.Path, codeCopy.Code);
            parent.AddChild(codeCopy);
            this.codeItems.Add(codeCopy);
            return codeCopy;
        }

        /// <summary>
        /// Writes tests and lists as JSON and code items as text; a test's steps and elements are
        /// read in first so that nothing of a lazily loaded test is lost.
        /// </summary>
        private void Save(IEnumerable<StorageItem> items)
        {
            foreach (var item in items)
            {
                var test = item as Test;
                if (test != null)
                {
                    test.EnsureStepsAreLoaded();
                    var elements = test.Elements;
                }

                var codeItem = item as CodeItem;
                if (codeItem != null)
                {
                    // A null Code is written as an empty file.
                    File.WriteAllText(codeItem.Path, codeItem.Code ?? string.Empty);
                }
                else if (item is Test || item is TestList)
                {
                    File.WriteAllText(item.Path, JsonConvert.SerializeObject(item, Formatting.Indented));
                }

                // The flag is cleared for every item passed, including folders, for which nothing
                // is written.
                item.IsDirty = false;
            }
        }

        #endregion
    }
}
