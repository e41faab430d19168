/*
 * Runs the command-line runner end to end against the fixture's message server. Each test copies
 * the SampleProject folder next to the test binaries into its own temporary folder. It then calls
 * Program.Main through a helper that adds the server and project switches, and checks the exit
 * code, the captured console text and the files the run writes. Exit code 0 goes with a run where
 * every step passes, 1 with a failed step or a compile error, and 2 with a malformed step list.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Telerik.MobileTesting.Compiler;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ExecutionResults;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Data.Providers;
using Telerik.MobileTesting.Runner;
using Xunit;

namespace Telerik.MobileTesting.Tests
{
    /// <summary>
    /// xUnit runs tests in one collection one after another, which matters here because the helper
    /// swaps the process-wide Console.Out.
    /// </summary>
    [Collection("device")]
    public class RunnerTests : IDisposable
    {
        private readonly DeviceFixture fixture;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own GUID folder and
        /// never sees another test's Results or out.xml.
        /// </summary>
        private readonly string project = Path.Combine(Path.GetTempPath(), "mt-runner-" + Guid.NewGuid().ToString("N"), "CodeProject");

        public RunnerTests(DeviceFixture fixture)
        {
            this.fixture = fixture;
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleProject");
            foreach (var file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                // Substring keeps the path relative to the sample folder with its leading
                // separator, so sample/Sub/a.txt becomes project/Sub/a.txt.
                string target = this.project + file.Substring(sample.Length);
                // File.Copy does not create folders, so each target's folder is made first.
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }

        public void Dispose()
        {
            // Deleting the parent removes the whole GUID folder, not just CodeProject.
            Directory.Delete(Path.GetDirectoryName(this.project), true);
        }

        /// <summary>
        /// Returns the runner's exit code and hands back everything it printed.
        /// </summary>
        private int Main(out string console, params string[] args)
        {
            var writer = new StringWriter();
            var original = Console.Out;
            Console.SetOut(writer);
            try
            {
                return Program.Main(new[] { "/msgServer=" + this.fixture.Url, "/project=" + this.project }.Concat(args).ToArray());
            }
            finally
            {
                // Restoring in finally keeps later output out of this writer even when the run
                // throws.
                Console.SetOut(original);
                console = writer.ToString();
            }
        }

        [Fact]
        public async Task TestRunWritesAResultThatLoadsBack()
        {
            string console;
            // A single test whose steps all pass exits 0 and writes Results/<test>.mtresult.
            Assert.Equal(0, this.Main(out console, "/test=Login.mttest"));

            var results = await new Manager(Provider.FileSystem).LoadResultsAsync(Path.Combine(this.project, "Results", "Login.mtresult"));
            var steps = results.Single().Results.Single().Results.Single().Results;
            Assert.Equal(6, steps.Length);
            Assert.All(steps, s => Assert.Equal(StatusType.Passed, s.Status));
            Assert.Contains("Login / Enter user name: Passed", console);
        }

        [Fact]
        public void ListRunWritesJUnitCasesPerTestOrPerStep()
        {
            string console;
            string output = Path.Combine(this.project, "out.xml");
            // The list holds one failing test, so the run exits 1. /resultType=1 writes one JUnit
            // testcase per test, and /runName names the suite.
            Assert.Equal(1, this.Main(out console, "/list=Smoke.mtlist", "/runName=nightly", "/resultType=1", "/output=" + output));

            var suite = XDocument.Load(output).Root;
            Assert.Equal("nightly", (string)suite.Attribute("name"));
            Assert.Equal(new[] { "Login", "Greeting" }, suite.Elements("testcase").Select(c => (string)c.Attribute("name")));
            var failure = suite.Elements("testcase").Single(c => c.Element("failure") != null);
            Assert.Equal("Greeting", (string)failure.Attribute("name"));
            Assert.Contains("'Welcome' is not equal to 'Goodbye'", (string)failure.Element("failure").Attribute("message"));

            // This run overwrites out.xml. /resultType=2 writes one testcase per step, nine across
            // both tests, with one failure and one skipped step.
            Assert.Equal(1, this.Main(out console, "/list=Smoke.mtlist", "/resultType=2", "/output=" + output));
            var cases = XDocument.Load(output).Root.Elements("testcase").ToList();
            Assert.Equal(9, cases.Count);
            Assert.Equal("Check greeting", (string)cases.Single(c => c.Element("failure") != null).Attribute("name"));
            Assert.Equal("Enter user name", (string)cases.Single(c => c.Element("skipped") != null).Attribute("name"));
        }

        [Fact]
        public async Task SelectedStepsRunOnTheAppAListLeftOpen()
        {
            string console;
            // The list runs first. The partial run of steps 2 and 3 must then pass and record only
            // those two steps, in that order.
            Assert.Equal(1, this.Main(out console, "/list=Smoke.mtlist"));
            Assert.Equal(0, this.Main(out console, "/test=Login.mttest", "/steps=2,3"));

            var results = await new Manager(Provider.FileSystem).LoadResultsAsync(Path.Combine(this.project, "Results", "Login.mtresult"));
            var steps = results.Single().Results.Single().Results.Single().Results;
            Assert.Equal(new[] { "Enter user name", "Check user name" }, steps.Select(s => s.Name));
        }

        [Fact]
        public async Task CodeBehindIsCompiledAndRunByTheTest()
        {
            var manager = new Manager(Provider.FileSystem);
            // A fresh project replaces the copied sample at the same path, so the run uses the
            // test built below.
            Directory.Delete(this.project, true);
            var root = await manager.CreateProjectAsync(this.project);
            var test = await manager.CreateTestAsync("Login", root, TestType.Android);
            test.AppIdentifier = "com.demo";
            var user = DataTests.NewElement("user", "Main", "{\"id\":\"user\"}");
            test.Elements.Add(user);
            test.MappedTo = "CodeProject.Login";
            test.Steps.Add(DataTests.NewStep(1, Guid.Empty, "Code", "qualifiedName", "CheckUser"));
            test.Steps.Add(DataTests.NewStep(2, Guid.Empty, "Code", "qualifiedName", "Fails"));
            await manager.SaveItemsAsync(new[] { test });
            // Replace swaps the generated empty class body for the hooks and the two step methods.
            // CheckUser compares the element's stored locator, and Fails raises an assertion with
            // a custom message.
            string code = CodeGenService.Instance.GenerateCSharpAndroidCodeBehind("CodeProject", "Login").Replace("    {\n    }", @"    {
        protected override void OnBeforeTestStarted() { Log.LogInfo(""before on "" + ActiveDevice.DeviceId); }
        protected override void OnAfterTestCompleted() { Log.LogInfo(""after""); }
        public void CheckUser() { Assert.AreEqual(@""{""""id"""":""""user""""}"", Elements.Login.Main.user[0]); Log.LogInfo(""checked""); }
        public void Fails() { Assert.AreEqual(""ann"", ""bob"", ""User differs."");  }
    }");
            await manager.CreateCodeItemAsync("Login", code, test);

            string console;
            Assert.Equal(1, this.Main(out console, "/test=Login.mttest"));

            Assert.Contains("before on " + this.fixture.DeviceId, console);
            Assert.Contains("checked", console);
            Assert.Contains("after", console);
            var steps = (await manager.LoadResultsAsync(Path.Combine(this.project, "Results", "Login.mtresult"))).Single().Results.Single().Results.Single().Results;
            // The two code steps land at indexes 1 and 2. The failure detail joins the custom
            // message with the expected and actual values.
            Assert.Equal(StatusType.Passed, steps[1].Status);
            Assert.Equal("User differs. Expected: <ann>. Actual: <bob>.", steps[2].Results.Single().Details.Value);

            // A .cs file with a type error placed in the project folder is compiled with the next
            // run, which fails and prints the file name.
            File.WriteAllText(Path.Combine(this.project, "Broken.cs"), "namespace CodeProject { class Broken { int x = \"text\"; } }");
            Assert.Equal(1, this.Main(out console, "/test=Login.mttest"));
            Assert.Contains("Broken.cs", console);
        }

        [Fact]
        public void UsageErrorsPrintOneLineAndFail()
        {
            var writer = new StringWriter();
            var original = Console.Out;
            Console.SetOut(writer);
            // This call skips the helper because the helper always adds /project, and leaving
            // /project out must print usage.
            int exit = Program.Main(new[] { "/msgServer=" + this.fixture.Url, "/test=Login.mttest" });
            Console.SetOut(original);
            Assert.NotEqual(0, exit);
            Assert.StartsWith("Usage:", writer.ToString());

            string console;
            Assert.NotEqual(0, this.Main(out console, "/test=Nope.mttest"));
            Assert.Contains("Unknown test or test list", console);

            // A non-numeric step index is a usage error with exit code 2.
            Assert.Equal(2, this.Main(out console, "/test=Login.mttest", "/steps=2,x"));
            Assert.StartsWith("Usage:", console);

            // A server URL with nothing listening must also fail the run.
            Assert.NotEqual(0, Program.Main(new[] { "/msgServer=ws://127.0.0.1:" + MessageServerTests.FreePort(), "/project=" + this.project, "/test=Login.mttest" }));
        }
    }
}
