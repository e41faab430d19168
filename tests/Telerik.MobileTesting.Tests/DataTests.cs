/*
 * Tests the data layer against the real file system. Each test makes a Manager over
 * Provider.FileSystem, creates a project under a unique temporary root and builds tests, folders,
 * lists and code items through it. It then opens the same root with a fresh Manager to check what
 * reached disk. NewElement and NewStep build element trees and steps in memory, and Eventually
 * polls for changes the Manager applies without awaiting them. Several tests record Manager
 * events, so their expected lists fix both which events fire and in what order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ExecutionResults;
using Telerik.MobileTesting.Data.Extensions;
using Telerik.MobileTesting.Data.Interactions;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Data.Providers;
using Xunit;

namespace Telerik.MobileTesting.Tests
{
    public class DataTests : IDisposable
    {
        /// <summary>
        /// Only the path is chosen here; CreateProjectAsync makes the directory. A test that never
        /// opens a project leaves nothing behind, which is why Dispose checks Exists first.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "mt-data-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(this.root))
            {
                Directory.Delete(this.root, true);
            }
        }

        /// <summary>
        /// Every element gets a fresh Id and ScreenId and one Json find clause with the given
        /// query. Direct children are linked back through Parent and take the parent's ScreenId
        /// over their own. A grandchild keeps the ScreenId it got from its own parent.
        /// </summary>
        internal static Element NewElement(string name, string screen, string query, params Element[] children)
        {
            var element = new Element { Id = Guid.NewGuid(), DisplayName = name, ScreenName = screen, ScreenId = Guid.NewGuid(), Children = children.ToList() };
            element.FindExpression.FindClauses.Add(new FindClause { QueryType = "Json", QueryValue = query });
            foreach (var child in children)
            {
                child.Parent = element;
                child.ScreenId = element.ScreenId;
            }

            return element;
        }

        /// <summary>
        /// keyValues are read in pairs, key then value: ("tapType", "Center") sets
        /// descriptor["tapType"] = "Center", and an odd count throws on the last key. The step is
        /// enabled, Android, named action plus order (e.g. "Tap1") and holds one descriptor.
        /// </summary>
        internal static Step NewStep(int order, Guid elementId, string action, params string[] keyValues)
        {
            var step = new Step { Id = Guid.NewGuid(), Order = order, DisplayName = action + order, IsEnabled = true, ElementId = elementId, Platform = StepPlatform.Android };
            var descriptor = new ActionDescriptor { Id = Guid.NewGuid(), Action = action };
            for (int i = 0; i < keyValues.Length; i += 2)
            {
                descriptor[keyValues[i]] = keyValues[i + 1];
            }

            step.AddAction(descriptor);
            return step;
        }

        /// <summary>
        /// Waits up to 100 times 50 ms, about five seconds, and stops early once the condition
        /// holds. The final assert checks once more, so a condition that never holds fails the test
        /// instead of passing silently.
        /// </summary>
        internal static async Task Eventually(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                await Task.Delay(50);
            }

            Assert.True(condition());
        }

        private async Task<Project> NewProject(Manager manager)
        {
            return await manager.CreateProjectAsync(this.root);
        }

        [Fact]
        public async Task ProjectRoundTripsThroughDisk()
        {
            var manager = new Manager(Provider.FileSystem);
            var project = await this.NewProject(manager);
            var folder = await project.CreateFolderAsync("Login");
            var test = await folder.CreateTestAsync("SignIn", TestType.Android);
            test.AppIdentifier = "com.demo";
            var child = NewElement("button", "Main", "{\"id\":\"ok\"}");
            var element = NewElement("form", "Main", "{\"id\":\"form\"}", child);
            test.Elements.Add(element);
            test.Steps.Add(NewStep(1, child.Id, "Tap", "tapType", "Center"));
            var list = await manager.CreateTestListAsync("Smoke", TestListType.Android);
            list.TestEntries.Add(new TestEntry { Id = Guid.NewGuid(), TestId = test.Id, TestName = test.Name, Order = 1 });
            var code = await manager.CreateCodeItemAsync("Helpers", "class Helpers {}", folder);
            // This is the only explicit save; everything asserted after the reload was written
            // either here or when the items were created.
            await project.SaveAsync();

            var loaded = new List<string>();
            var again = new Manager(Provider.FileSystem);
            again.ProjectLoaded += p => loaded.Add("project");
            again.TestLoaded += t => loaded.Add(t.Name);
            again.TestsLoaded += () => loaded.Add("tests");
            var reopened = await again.LoadProjectAsync(this.root);

            // Loading raises TestLoaded for each test, then TestsLoaded, and ProjectLoaded last.
            Assert.Equal(new[] { "SignIn", "tests", "project" }, loaded);
            Assert.Equal(Path.GetFileName(this.root), reopened.Name);
            var back = Assert.Single(again.Tests);
            Assert.Equal(test.Id, back.Id);
            Assert.Equal("Login", back.Parent.Name);
            Assert.Equal("com.demo", back.AppIdentifier);
            Assert.Equal(TestType.Android, back.TestType);
            var backElement = Assert.Single(back.Elements);
            Assert.Equal(element.Id, backElement.Id);
            var backChild = Assert.Single(backElement.Children);
            Assert.Equal(child.Id, backChild.Id);
            // Parent links are rebuilt on load, so the child points at the loaded parent object
            // itself.
            Assert.Same(backElement, backChild.Parent);
            Assert.Equal("{\"id\":\"ok\"}", backChild.FindExpression.FindClauses[0].QueryValue);
            var step = Assert.Single(back.Steps);
            Assert.Equal(child.Id, step.ElementId);
            Assert.Equal("Center", step.ActionDescriptors.Single()["tapType"]);
            Assert.Null(step.ActionDescriptors.Single()["missing"]);
            var backList = Assert.Single(again.TestLists);
            Assert.Equal(list.Id, backList.Id);
            Assert.Equal(test.Id, backList.TestEntries.Single().TestId);
            var backCode = Assert.Single(again.CodeItems);
            Assert.Equal("class Helpers {}", backCode.Code);
            Assert.Equal(code.Path, backCode.Path);
        }

        [Fact]
        public async Task RenameMoveCopyAndDeleteFollowTheFiles()
        {
            var manager = new Manager(Provider.FileSystem);
            var project = await this.NewProject(manager);
            var created = new List<Test>();
            var deleted = new List<Test>();
            // TestCreated comes from the data provider and TestDeleted from the Manager. Both
            // lists are checked at the end.
            manager.DataProvider.TestCreated += created.Add;
            manager.TestDeleted += deleted.Add;
            var folder = await project.CreateFolderAsync("A");
            var target = await project.CreateFolderAsync("B");
            var test = await folder.CreateTestAsync("T", TestType.IOS);
            var element = NewElement("e", "S", "{}");
            test.Elements.Add(element);
            test.Steps.Add(NewStep(1, element.Id, "Tap"));

            // Renaming moves the file on disk: A/T.mttest becomes A/T2.mttest.
            Assert.True(await test.RenameAsync("T2"));
            Assert.True(File.Exists(Path.Combine(this.root, "A", "T2.mttest")));
            Assert.False(File.Exists(Path.Combine(this.root, "A", "T.mttest")));

            Assert.True(await test.MoveAsync(target));
            Assert.Equal(Path.Combine(this.root, "B", "T2.mttest"), test.Path);
            Assert.True(File.Exists(test.Path));
            Assert.Same(target, test.Parent);

            // The copy lands in the same folder, so it needs its own path. New test and element
            // ids are expected, with the step's ElementId remapped to the copied element.
            var copy = (Test)await test.CopyAsync(target);
            Assert.NotEqual(test.Id, copy.Id);
            Assert.NotEqual(test.Elements[0].Id, copy.Elements[0].Id);
            Assert.Equal(copy.Elements[0].Id, copy.Steps[0].ElementId);
            Assert.True(File.Exists(copy.Path));
            Assert.NotEqual(test.Path, copy.Path);

            // Renaming the folder updates the Path of the tests inside it, here from B/T2.mttest
            // to C/T2.mttest.
            Assert.True(await target.RenameAsync("C"));
            Assert.Equal(Path.Combine(this.root, "C", "T2.mttest"), test.Path);
            Assert.True(File.Exists(test.Path));

            // Copying C into A takes both tests in it (the moved test and its copy), hence two
            // copied tests under A/C.
            var folderCopy = (Folder)await target.CopyAsync(folder);
            var copiedTests = folderCopy.ChildrenOfType<Test>().ToList();
            Assert.Equal(2, copiedTests.Count);
            Assert.True(Directory.Exists(Path.Combine(this.root, "A", "C")));

            Assert.True(await copy.DeleteAsync());
            Assert.False(File.Exists(copy.Path));
            Assert.True(await folder.DeleteAsync());
            Assert.False(Directory.Exists(Path.Combine(this.root, "A")));

            // created holds the original, its copy, then the two folder copies. deleted holds the
            // copy, then the folder copies removed with A. On reload only the original, now under
            // C, is left.
            Assert.Equal(new[] { test, copy }.Concat(copiedTests), created);
            Assert.Equal(new[] { copy }.Concat(copiedTests), deleted);
            var reopened = new Manager(Provider.FileSystem);
            await reopened.LoadProjectAsync(this.root);
            Assert.Equal(new[] { test.Id }, reopened.Tests.Select(t => t.Id));
        }

        [Fact]
        public async Task TestListsAreCreatedDeletedAndListTestsInEntryOrder()
        {
            var manager = new Manager(Provider.FileSystem);
            var project = await this.NewProject(manager);
            var first = await project.CreateTestAsync("First", TestType.Web);
            var second = await project.CreateTestAsync("Second", TestType.Web);
            var list = await manager.CreateTestListAsync("All", TestListType.Web);
            // The orders are 2, 1, 3, and the third entry names a test that does not exist.
            // GetTests is expected to sort by Order and drop the unmatched entry, giving second
            // then first.
            list.TestEntries.Add(new TestEntry { TestId = first.Id, Order = 2 });
            list.TestEntries.Add(new TestEntry { TestId = second.Id, Order = 1 });
            list.TestEntries.Add(new TestEntry { TestId = Guid.NewGuid(), Order = 3 });

            Assert.Equal(new[] { second, first }, list.GetTests());
            Assert.Equal(TestType.Web, list.GetTestsType());
            // The list file exists in TestLists under the root right after creation, with no save.
            Assert.True(File.Exists(Path.Combine(this.root, "TestLists", "All.mtlist")));

            Assert.True(await manager.DeleteTestListAsync(list));
            Assert.Empty(manager.TestLists);
            Assert.False(File.Exists(list.Path));
        }

        [Fact]
        public async Task CodeItemWithTestParentBecomesItsCodeBehind()
        {
            var manager = new Manager(Provider.FileSystem);
            var project = await this.NewProject(manager);
            var test = await project.CreateTestAsync("Login", TestType.Android);

            // With a test as parent, the given name is not used. The file is named after the test,
            // Login.cs, and placed in the root next to it.
            var code = await manager.CreateCodeItemAsync("ignored", "class Login {}", test);

            Assert.Same(code, test.CodeBehind);
            Assert.Equal(Path.Combine(this.root, "Login.cs"), code.Path);
            var again = new Manager(Provider.FileSystem);
            await again.LoadProjectAsync(this.root);
            var loaded = again.Tests.Single();
            // On reload the code file is linked back to its test as code behind.
            Assert.True(loaded.HasCodeBehind);
            Assert.Equal("class Login {}", loaded.CodeBehind.Code);

            // Deleting the code item unlinks it from the test and removes its file.
            Assert.True(await again.DeleteCodeItemAsync(loaded.CodeBehind));
            Assert.False(loaded.HasCodeBehind);
            Assert.False(File.Exists(code.Path));
        }

        [Fact]
        public async Task SavedChangesShowAfterReload()
        {
            var manager = new Manager(Provider.FileSystem);
            var project = await this.NewProject(manager);
            var test = await project.CreateTestAsync("T", TestType.Android);
            var list = await manager.CreateTestListAsync("L", TestListType.Android);
            test.MappedTo = "Demo.T";
            test.Steps.Add(NewStep(1, Guid.Empty, "Wait", "waitTime", "5"));
            list.Settings.RecycleApp = true;
            // SaveItemsAsync writes only the given test and list. The reference is added after
            // that, so SaveAsync is what must persist it.
            Assert.True(await project.SaveItemsAsync(new StorageItem[] { test, list }));
            project.Settings.References.Add("extra.dll");
            Assert.True(await project.SaveAsync());

            var again = new Manager(Provider.FileSystem);
            var reopened = await again.LoadProjectAsync(this.root);
            var loaded = again.Tests.Single();
            Assert.Equal("Demo.T", loaded.MappedTo);
            Assert.Equal("5", loaded.Steps.Single().ActionDescriptors.Single()["waitTime"]);
            Assert.True(again.TestLists.Single().Settings.RecycleApp);
            Assert.Equal(new[] { "extra.dll" }, reopened.Settings.References);

            // Saving a test that was never opened keeps its steps.
            Assert.True(await again.SaveItemsAsync(new StorageItem[] { loaded }));
            var third = new Manager(Provider.FileSystem);
            await third.LoadProjectAsync(this.root);
            Assert.Single(third.Tests.Single().Steps);
        }

        [Fact]
        public async Task ResultsWrittenFromAgentResultsLoadBack()
        {
            var manager = new Manager(Provider.FileSystem);
            await this.NewProject(manager);
            var start = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            var operation = new OperationResult { Name = "Tap", Status = StatusType.Failed, Details = OperationDetail.CreateReasonResult("boom"), StartTime = start, EndTime = start };
            var step = new StepResult { Name = "Tap1", Status = StatusType.Failed, Results = new[] { operation }, StartTime = start, EndTime = start, Order = 1 };
            var test = new TestResult { Name = "T", Status = StatusType.Failed, Results = new[] { step }, StartTime = start, EndTime = start.AddSeconds(2) };
            var agent = new AgentResult
            {
                RunName = "run",
                Status = StatusType.Failed,
                StartTime = start,
                EndTime = start.AddSeconds(2),
                Results = new[] { new SuiteResult { Name = "suite", Status = StatusType.Failed, Results = new[] { test } } },
                Statistics = new AgentStatisticsEntry()
            };
            agent.Statistics.TestStats.Failed = 1;
            string file = Path.Combine(manager.ResultsFolder.Path, "run.mtresult");
            // Written three hours east of UTC, a local start time stays the same instant.
            string zone = Environment.GetEnvironmentVariable("TZ");
            // In the tz database the sign of Etc/GMT zones is inverted, so Etc/GMT-3 is UTC+3.
            // ClearCachedData makes TimeZoneInfo.Local pick up the changed TZ.
            Environment.SetEnvironmentVariable("TZ", "Etc/GMT-3");
            TimeZoneInfo.ClearCachedData();
            try
            {
                agent.StartTime = start.ToLocalTime();
                // 03:04:05 UTC becomes 06:04:05 local. The differing hour proves the zone change
                // took effect before writing.
                Assert.NotEqual(start.Hour, agent.StartTime.Hour);
                // Json.NET writes this local DateTime with its +03:00 offset by default.
                File.WriteAllText(file, JsonConvert.SerializeObject(new[] { agent }));
            }
            finally
            {
                // Restoring TZ in finally keeps the zone from reaching later tests even if an
                // assert fails. A null value deletes the variable again.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }

            var results = await manager.LoadResultsAsync(file);

            var back = Assert.Single(results);
            Assert.Equal("run", back.RunName);
            Assert.Equal(StatusType.Failed, back.Status);
            // DateTime equality compares ticks and ignores Kind. The loaded start must therefore
            // read as 03:04:05, the UTC time, not the written local 06:04:05.
            Assert.Equal(start, back.StartTime);
            Assert.Equal(start.AddSeconds(2), back.EndTime);
            Assert.Equal(1, back.Statistics.TestStats.Failed);
            // The path walks suite, test, step, then operation results.
            var backOperation = back.Results[0].Results[0].Results[0].Results[0];
            Assert.Equal("boom", backOperation.Details.Value);
            Assert.Equal(StatusType.Failed, backOperation.Status);
        }

        [Fact]
        public async Task MergedElementsFollowTheTests()
        {
            var manager = new Manager(Provider.FileSystem);
            var project = await this.NewProject(manager);
            var test = await project.CreateTestAsync("T", TestType.Android);
            test.Elements.Add(NewElement("a", "Main", "{}", NewElement("c", "Main", "{}")));
            await project.SaveItemsAsync(new[] { test });

            var again = new Manager(Provider.FileSystem);
            var added = new List<TestScreenGroups>();
            var removed = new List<TestScreenGroups>();
            again.ElementsGroupAdded += added.Add;
            again.ElementsGroupRemoved += removed.Add;
            var reopened = await again.LoadProjectAsync(this.root);
            // There is one merged group per loaded test. Its two MergeGroups hold exactly one
            // element group.
            var group = Assert.Single(again.MergedElements);
            Assert.Equal(new[] { group }, added);
            Assert.Equal(2, group.MergeGroups.Count);
            Assert.Single(group.MergeGroups, g => g.IsElementGroup);

            var loaded = again.Tests.Single();
            var other = NewElement("b", "Settings", "{}");
            // Adding to or removing from the test's Elements updates the groups at once, with no
            // await. A Settings screen group appears holding only the new element and disappears
            // again on removal.
            loaded.Elements.Add(other);
            Assert.Contains(group.MergeGroups, g => g.ScreenName == "Settings" && g.Elements.Single() == other);
            loaded.Elements.Remove(other);
            Assert.DoesNotContain(group.MergeGroups, g => g.ScreenName == "Settings");

            var second = await reopened.CreateTestAsync("U", TestType.Android);
            // The second test's group arrives without being awaited, so the test polls for it.
            await Eventually(() => again.MergedElements.Count() == 2);
            await again.RemoveElements(loaded);
            await again.RemoveElements(second);
            // After both are removed, RefreshElements is expected to rebuild one group per test.
            // Ordering by name gives T, then U.
            await again.RefreshElements();
            Assert.Equal(new[] { loaded, second }, again.MergedElements.Select(g => g.Test).OrderBy(t => t.Name));
            await second.DeleteAsync();
            await loaded.DeleteAsync();
            // removed counts every group removal since the reload, including any from the earlier
            // RemoveElements calls. It must reach 4 once both tests are deleted and no group is
            // left.
            await Eventually(() => !again.MergedElements.Any() && removed.Count == 4);
        }

        [Fact]
        public void StepsAndEntriesRoundTripAndDeepCopiesGetNewIds()
        {
            var step = NewStep(3, Guid.NewGuid(), "Set text", "text", "hello");
            step.ContinueOnFailure = true;
            // The JSON round trip keeps Id, Order, ContinueOnFailure and the descriptor values.
            var back = Step.FromJson(Step.ToJson(step));
            Assert.Equal(step.Id, back.Id);
            Assert.Equal(3, back.Order);
            Assert.True(back.ContinueOnFailure);
            Assert.Equal("hello", back.ActionDescriptors.Single()["text"]);
            var entry = new TestEntry { Id = Guid.NewGuid(), TestId = Guid.NewGuid(), TestName = "n", Order = 4 };
            var entryBack = TestEntry.FromJson(TestEntry.ToJson(entry));
            Assert.Equal(new object[] { entry.Id, entry.TestId, "n", 4 }, new object[] { entryBack.Id, entryBack.TestId, entryBack.TestName, entryBack.Order });

            var grandchild = NewElement("g", "S", "{}");
            var child = NewElement("c", "S", "{\"a\":1}", grandchild);
            var element = NewElement("p", "S", "{}", child);
            var test = new Test("x", "T", TestType.Android);
            test.Elements.Add(element);
            test.Steps.Add(NewStep(1, child.Id, "Tap"));
            // Guid.Empty as ElementId must survive the copy unchanged. The other two steps point
            // one and two levels down the element tree.
            test.Steps.Add(NewStep(2, Guid.Empty, "Wait"));
            test.Steps.Add(NewStep(3, grandchild.Id, "Tap"));
            // DeepCopy is expected to give every element and action descriptor a new id and rewire
            // Parent into the copy. It must also remap each step's ElementId to the copied element
            // at any depth and leave find clauses as they were.
            var copy = test.DeepCopy();
            var copiedChild = copy.Elements[0].Children.Single();
            Assert.NotEqual(child.Id, copiedChild.Id);
            Assert.Same(copy.Elements[0], copiedChild.Parent);
            Assert.Equal(copiedChild.Id, copy.Steps[0].ElementId);
            Assert.Equal(Guid.Empty, copy.Steps[1].ElementId);
            Assert.Equal(copiedChild.Children.Single().Id, copy.Steps[2].ElementId);
            Assert.NotEqual(test.Steps[0].ActionDescriptors.Single().Id, copy.Steps[0].ActionDescriptors.Single().Id);
            Assert.Equal("{\"a\":1}", copiedChild.FindExpression.FindClauses.Single().QueryValue);

            var list = new TestList("L", "p", TestListType.IOS);
            list.TestEntries.Add(entry);
            // A list copy gets new ids for itself and each entry, but keeps the TestId each entry
            // points at.
            var listCopy = list.DeepCopy();
            Assert.NotEqual(list.Id, listCopy.Id);
            Assert.Equal(entry.TestId, listCopy.TestEntries.Single().TestId);
            Assert.NotEqual(entry.Id, listCopy.TestEntries.Single().Id);
        }

        [Fact]
        public async Task PromptsAreAnsweredYesWithoutListenerAndHandledStopsLaterHandlers()
        {
            var manager = new Manager(Provider.FileSystem);
            await this.NewProject(manager);
            var prompt = new Prompt { Message = "sure?", Option = InteractionOptions.No };
            // With no PromptRequest handler the prompt is answered Yes, replacing the No it
            // started with.
            manager.InteractionService.TriggerPromptRequest(prompt);
            Assert.Equal(InteractionOptions.Yes, prompt.Option);

            var calls = new List<string>();
            // Handlers run in subscription order. Once one sets Handled the rest are skipped, and
            // its ChosenOption becomes the prompt's Option.
            manager.InteractionService.PromptRequest += a => { calls.Add(a.Message); a.ChosenOption = InteractionOptions.Cancel; a.Handled = true; };
            manager.InteractionService.PromptRequest += a => calls.Add("second");
            manager.InteractionService.TriggerPromptRequest(prompt);
            Assert.Equal(new[] { "sure?" }, calls);
            Assert.Equal(InteractionOptions.Cancel, prompt.Option);
        }

        [Fact]
        public async Task ReservedFoldersMissingSettingsAndClose()
        {
            var manager = new Manager(Provider.FileSystem);
            var project = await this.NewProject(manager);
            var test = await project.CreateTestAsync("T", TestType.Android);
            Directory.CreateDirectory(Path.Combine(this.root, "Bin"));
            // The copies in Bin and Results carry the same test id as T, and the load is expected
            // to skip both folders. Results needs no CreateDirectory here because the project
            // already has it; File.Copy would throw otherwise.
            File.Copy(test.Path, Path.Combine(this.root, "Bin", "Copy.mttest"));
            File.Copy(test.Path, Path.Combine(this.root, "Results", "Copy.mttest"));
            // This test file has only Id, Name and TestType. The load must give it empty Steps and
            // Elements rather than null.
            File.WriteAllText(Path.Combine(this.root, "Bare.mttest"), "{\"Id\":\"" + Guid.NewGuid() + "\",\"Name\":\"Bare\",\"TestType\":0}");

            var again = new Manager(Provider.FileSystem);
            var reopened = await again.LoadProjectAsync(this.root);
            Assert.Equal(2, again.Tests.Count());
            var bare = again.Tests.Single(t => t.Name == "Bare");
            Assert.Empty(bare.Steps);
            Assert.Empty(bare.Elements);
            Assert.DoesNotContain(reopened.ChildItems, c => c.Name == "Bin");

            var empty = Path.Combine(this.root, "Empty");
            Directory.CreateDirectory(empty);
            // An empty directory makes LoadProjectAsync throw FileNotFoundException.
            await Assert.ThrowsAsync<FileNotFoundException>(() => new Manager(Provider.FileSystem).LoadProjectAsync(empty));

            // Close on a Manager that never opened a project is expected to return without
            // throwing.
            new Manager(Provider.FileSystem).Close();
            // Closing the project clears its Manager and Settings. The Manager that loaded it then
            // throws on Root.
            reopened.Close();
            Assert.Null(reopened.Manager);
            Assert.Null(reopened.Settings);
            Assert.Throws<NullReferenceException>(() => again.Root);
        }
    }
}
