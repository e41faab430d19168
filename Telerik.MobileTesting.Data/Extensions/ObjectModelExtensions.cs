/*
 * Extension methods on the project object model. Most save, create, rename, move, copy and delete
 * calls find the owning Project by walking up Parent links, then hand off to that project's
 * Manager and return its task result unchanged. The DeepCopy family builds copies with fresh Ids.
 * Test.DeepCopy copies elements first, records an old-to-new element Id map, and then points each
 * copied step at the copied element. The other helpers build namespaces and relative paths,
 * resolve test lists to tests, and look up elements by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Telerik.MobileTesting.Data.ObjectModel;

namespace Telerik.MobileTesting.Data.Extensions
{
    public static class ObjectModelExtensions
    {
        /// <summary>
        /// The bool result comes straight from the manager's save, so its meaning is defined there.
        /// </summary>
        public static async Task<bool> SaveAsync(this Project project)
        {
            return await project.Manager.SaveProjectAsync(project);
        }


        public static async Task<bool> SaveItemsAsync(this Project project, IEnumerable<StorageItem> items)
        {
            return await project.Manager.SaveItemsAsync(items);
        }

        /// <summary>
        /// The folder may be the Project itself, which GetProjectFromFolder returns as is; the
        /// manager creates the test under this folder.
        /// </summary>
        public static async Task<Test> CreateTestAsync(this Folder folder, string name, TestType type)
        {
            Project project = GetProjectFromFolder(folder);
            return await project.Manager.CreateTestAsync(name, folder, type);
        }

        public static async Task<Folder> CreateFolderAsync(this Folder folder, string name)
        {
            Project project = GetProjectFromFolder(folder);
            return await project.Manager.CreateFolderAsync(name, folder);
        }

        /// <summary>
        /// The Project is searched for among the test's ancestors only; if there is none, project
        /// is null and the call throws NullReferenceException.
        /// </summary>
        public static async Task<bool> RenameAsync(this Test test, string newName)
        {
            Project project = test.ParentOfType<Project>();
            return await project.Manager.RenameItemAsync(test, newName);
        }

        public static async Task<bool> RenameAsync(this Folder folder, string newName)
        {
            Project project = GetProjectFromFolder(folder);
            return await project.Manager.RenameItemAsync(folder, newName);
        }

        public static async Task<bool> RenameAsync(this TestList list, string newName)
        {
            Project project = list.ParentOfType<Project>();
            return await project.Manager.RenameItemAsync(list, newName);
        }

        public static async Task<bool> RenameAsync(this CodeItem codeItem, string newName)
        {
            Project project = codeItem.ParentOfType<Project>();
            return await project.Manager.RenameItemAsync(codeItem, newName);
        }

        public static async Task<bool> MoveAsync(this Test test, Folder newParent)
        {
            Project project = test.ParentOfType<Project>();
            return await project.Manager.MoveItemAsync(test, newParent);
        }

        public static async Task<bool> MoveAsync(this Folder folder, Folder newParent)
        {
            Project project = GetProjectFromFolder(folder);
            return await project.Manager.MoveItemAsync(folder, newParent);
        }

        public static async Task<StorageItem> CopyAsync(this Test test, Folder newParent)
        {
            Project project = test.ParentOfType<Project>();
            return await project.Manager.CopyItemAsync(test, newParent);
        }

        public static async Task<StorageItem> CopyAsync(this Folder folder, Folder newParent)
        {
            Project project = folder.ParentOfType<Project>();
            return await project.Manager.CopyItemAsync(folder, newParent);
        }

        /// <summary>
        /// The copy keeps name, path and list type but gets a new Id, and only AppIdentifier and
        /// RecycleApp are carried over from the settings. Entries are copied with new Ids but keep
        /// their TestId, so the copied list runs the same tests.
        /// </summary>
        public static TestList DeepCopy(this TestList original)
        {
            TestList copy = new TestList(original.Name, original.Path, original.ListType);
            copy.Id = Guid.NewGuid();
            copy.Settings.AppIdentifier = original.Settings.AppIdentifier;
            copy.Settings.RecycleApp = original.Settings.RecycleApp;

            foreach (TestEntry entry in original.TestEntries)
            {
                copy.TestEntries.Add(entry.DeepCopy());
            }

            return copy;
        }

        public static Test DeepCopy(this Test original)
        {
            // Elements are copied before steps because the Id map must be complete before any step
            // is rewired.
            Test copy = new Test(original.Path, original.Name, original.TestType);
            copy.Id = Guid.NewGuid();
            copy.AppIdentifier = original.AppIdentifier;
            copy.ReuseApp = original.ReuseApp;

            // For example, element A (Id 1) with child B (Id 2), copied as A' (Id 7) and B' (Id
            // 8), gives {1→7, 2→8}. Dictionary.Add throws ArgumentException if the same original
            // Id is met twice.
            Dictionary<Guid, Guid> elementIdMap = new Dictionary<Guid, Guid>();
            foreach(var element in original.Elements)
            {
                var elementCopy = element.DeepCopy();
                copy.Elements.Add(elementCopy);
                elementIdMap.Add(element.Id, elementCopy.Id);
                // Children are mapped at every depth, so a step that targets a grandchild gets its
                // copy's ElementId too.
                AddChildElementsToMap(element, elementCopy, elementIdMap);
            }

            foreach(var step in original.Steps)
            {
                var stepCopy = step.DeepCopy();
                // Step.DeepCopy does not carry ElementId over, so only steps whose target is in
                // the map get an ElementId set on the copy.
                if (elementIdMap.ContainsKey(step.ElementId))
                {
                    stepCopy.ElementId = elementIdMap[step.ElementId];
                }
                copy.Steps.Add(stepCopy);
            }

            return copy;
        }

        /// <summary>
        /// The parent chain above the element is copied recursively. Children are copied with
        /// skipParent true: otherwise each child would copy its parent, which copies its children
        /// again, without end.
        /// </summary>
        public static Element DeepCopy(this Element original, bool skipParent = false)
        {
            Element copy = new Element();
            copy.Id = Guid.NewGuid();
            copy.IsIndependent = original.IsIndependent;
            copy.Platform = original.Platform;
            copy.Type = original.Type;
            copy.DisplayName = original.DisplayName;
            copy.ScreenId = original.ScreenId;
            copy.ScreenName = original.ScreenName;
            // A null FindExpression makes this dereference throw.
            copy.FindExpression = original.FindExpression.DeepCopy();

            if (original.Parent != null && !skipParent)
            {
                // The copied parent builds its own copies of its children, so this copy is not one
                // of copy.Parent.Children.
                copy.Parent = original.Parent.DeepCopy();
            }

            if(original.HasChildren)
            {
                List<Element> childCopies = new List<Element>();
                foreach(var child in original.Children)
                {
                    var childCopy = child.DeepCopy(true);
                    childCopy.Parent = copy;
                    childCopies.Add(childCopy);
                }
                // Child order is kept, which AddChildElementsToMap relies on when it pairs
                // originals and copies by index.
                copy.Children = childCopies;
            }

            return copy;
        }

        public static FindExpression DeepCopy(this FindExpression original)
        {
            FindExpression copy = new FindExpression();
            foreach (FindClause clause in original.FindClauses)
            {
                // Each clause is rebuilt from only its QueryType and QueryValue.
                copy.FindClauses.Add(new FindClause { QueryType = clause.QueryType, QueryValue = clause.QueryValue });
            }
            return copy;
        }

        public static Step DeepCopy(this Step original)
        {
            // The copy gets a new Id but keeps Order, so it sorts in the same place as the
            // original.
            Step copy = new Step();
            copy.Description = original.Description;
            copy.Id = Guid.NewGuid();
            copy.IsEnabled = original.IsEnabled;
            copy.Order = original.Order;
            copy.DisplayName = original.DisplayName;
            copy.ContinueOnFailure = original.ContinueOnFailure;
            copy.StepType = original.StepType;
            copy.Platform = original.Platform;

            foreach (ActionDescriptor actionDescriptor in original.ActionDescriptors)
            {
                copy.AddAction(actionDescriptor.DeepCopy());
            }

            return copy;
        }

        public static ActionDescriptor DeepCopy(this ActionDescriptor original)
        {
            ActionDescriptor copy = new ActionDescriptor();
            copy.Id = Guid.NewGuid();
            copy.Action = original.Action;

            // Every key is copied one by one through the indexer, so the copy ends up with the
            // same key set as the original.
            foreach (string key in original.Keys)
            {
                copy[key] = original[key];
            }

            return copy;
        }

        public static TestEntry DeepCopy(this TestEntry original)
        {
            // The entry gets a new Id but keeps TestId, so it still refers to the same test.
            return new TestEntry { Id = Guid.NewGuid(), Order = original.Order, TestName = original.TestName, TestId = original.TestId };
        }

        public static CodeItem DeepCopy(this CodeItem original)
        {
            return new CodeItem(original.Path, original.Name) { Id = Guid.NewGuid(), Code = original.Code };
        }

        /// <summary>
        /// Builds the namespace from root to item. The walk starts at the item when Folder's flags
        /// contain its Type, and otherwise at its parent. Example: a test in folder "Login" under a
        /// parentless project "App" starts at Login, collects Login and App, reverses them, and
        /// gives "App.Login".
        /// </summary>
        public static string GenNamespace(this StorageItem item)
        {
            List<string> namespaces = new List<string>();
            StorageItem currentItem = StorageItemType.Folder.HasFlag(item.Type) ? item : item.Parent;

            while(currentItem != null)
            {
                namespaces.Add(currentItem.Name);
                currentItem = currentItem.Parent;
            }

            namespaces.Reverse();
            string ns = string.Empty;
            // Every name gets a trailing dot. TrimEnd then strips all trailing dots, including any
            // that end the last name. With no names, the result is an empty string.
            namespaces.ForEach(n => ns += n + ".");

            return ns.TrimEnd('.');
        }

        public static async Task<bool> DeleteAsync(this Test test)
        {
            Project project = test.ParentOfType<Project>();
            return await project.Manager.DeleteTestAsync(test);
        }

        public static async Task<bool> DeleteAsync(this Folder folder)
        {
            Project project = GetProjectFromFolder(folder);
            return await project.Manager.DeleteFolderAsync(folder);
        }

        public static void Close(this Project project)
        {
            project.Manager.Close();
        }

        /// <summary>
        /// Entries are taken in Order and matched by TestId with a linear search of project.Tests.
        /// Entries with no matching test are dropped silently, and duplicate entries give the same
        /// test twice.
        /// </summary>
        public static IEnumerable<Test> GetTests(this TestList list)
        {
            List<Test> tests = new List<Test>();
            Project project = list.ParentOfType<Project>();

            foreach(var entry in list.TestEntries.OrderBy(te => te.Order))
            {
                Test test = project.Tests.FirstOrDefault(t => t.Id == entry.TestId);
                if(test != null)
                {
                    tests.Add(test);
                }
            }

            return tests;
        }

        public static TestType GetTestsType(this TestList list)
        {
            TestType type;
            // The ListType name is parsed case-insensitively. If no TestType matches, TryParse
            // leaves default(TestType), and that is what is returned.
            Enum.TryParse<TestType>(list.ListType.ToString(), true, out type);
            return type;
        }

        /// <summary>
        /// The search starts at the parent, never at the item itself, so a Project asking for
        /// ParentOfType&lt;Project&gt; does not get itself back. It returns null once the root is
        /// passed.
        /// </summary>
        public static T ParentOfType<T>(this StorageItem item) where T : StorageItem
        {
            if (item.Parent == null)
            {
                return null;
            }
            if (item.Parent is T)
            {
                return item.Parent as T;
            }
            return item.Parent.ParentOfType<T>();
        }

        /// <summary>
        /// Direct children of type T come first, followed by each subfolder's results, depth first
        /// in ChildItems order. Subfolders are searched whether or not they match T themselves.
        /// </summary>
        public static IEnumerable<T> ChildrenOfType<T>(this Folder folder) where T : class
        {
            var childrenOfType = new List<T>(folder.ChildItems.OfType<T>());
            foreach (var f in folder.ChildItems.OfType<Folder>())
            {
                childrenOfType.AddRange(f.ChildrenOfType<T>());
            }
            return childrenOfType;
        }

        public static Element GetTopParentOrSelf(this Element element)
        {
            var topParent = element;

            // The ?. operator lets a null element return null instead of throwing.
            while (topParent?.Parent != null)
            {
                topParent = topParent.Parent;
            }

            return topParent;
        }

        /// <summary>
        /// The project path is cut off by its length, without checking that it is a prefix, and
        /// Name is appended. Example: project path P, item path P\Login\T1.x, name T1 gives
        /// directory P\Login, then "\Login", then "Login\T1". Any exception, such as no project or
        /// a path shorter than the project's, gives an empty string.
        /// </summary>
        public static string GetRelativePath(this StorageItem item)
        {
            try
            {
                Project project = item.ParentOfType<Project>();
                string relativeFolderPath = Path.GetDirectoryName(item.Path).Substring(project.Path.Length);
                return Path.Combine(relativeFolderPath, item.Name).TrimStart('\\');
            }
            catch
            {
                return string.Empty;
            }
        }

        public static Element FindElement(this Test test, string name, string screen)
        {
            // The cast throws InvalidCastException if Elements is not an ElementList.
            return ((ElementList)test.Elements).FindElement(name, screen);
        }

        public static Element FindElement(this Test test, Element parent, string name)
        {
            return ((ElementList)test.Elements).FindElement(parent, name);
        }

        /// <summary>
        /// Every parent that matches by name and screen is tried in turn. Only their direct
        /// children are checked, and the first child whose DisplayName is name is returned, or null
        /// if none matches.
        /// </summary>
        public static Element FindElement(this Test test, string parentName, string screen, string name)
        {
            var parents = ((ElementList)test.Elements).FindElements(parentName, screen);
            if (parents == null)
            {
                return null;
            }

            foreach (var parent in parents)
            {
                var element = parent.Children.FirstOrDefault(e => e.DisplayName == name);
                if (element != null)
                {
                    return element;
                }
            }

            return null;
        }

        /// <summary>
        /// Hybrid types map to their native platform type; every other type is returned unchanged.
        /// </summary>
        public static TestType GetBaseTestType(this Test test)
        {
            if (test.TestType == TestType.HybridAndroid)
            {
                return TestType.Android;
            }

            if (test.TestType == TestType.HybridIOS)
            {
                return TestType.IOS;
            }

            return test.TestType;
        }

        /// <summary>
        /// This helper is needed because ParentOfType skips the item itself, so a Project passed as
        /// the folder would otherwise not be found.
        /// </summary>
        private static Project GetProjectFromFolder(Folder folder)
        {
            Project project = folder as Project;
            if (project == null)
            {
                project = folder.ParentOfType<Project>();
            }

            return project;
        }

        private static void AddChildElementsToMap(Element original, Element copy, Dictionary<Guid, Guid> map)
        {
            if (!original.HasChildren)
            {
                return;
            }

            // Original and copied children are paired by position, which holds because
            // Element.DeepCopy keeps child count and order.
            for (int i = 0; i < original.Children.Count(); i++)
            {
                Element originalChildElement = original.Children.ElementAt(i);
                Element copyChildElement = copy.Children.ElementAt(i);
                map.Add(originalChildElement.Id, copyChildElement.Id);
                AddChildElementsToMap(originalChildElement, copyChildElement, map);
            }
        }
    }
}
