/*
 * Runs the execution engine end to end against a message server that is launched once and shared,
 * with one device connected through port 5555. DeviceFixture starts the server through
 * MessageServerWrapper, connects the device and opens an Agent, and every test reuses that Agent
 * and its single device id. Each test turns compact pipe-separated step lines into a Test with
 * BuildTest and wraps it in a RunContext aimed at a per-instance temporary folder. It then runs
 * ExecutionEngine.Execute and inspects the nested AgentResult tree, and the folder is deleted when
 * the test instance is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Telerik.MobileTesting.Cli.MessageServerHandler;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ExecutionResults;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Data.Providers;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner;
using Telerik.MobileTesting.Runtime;
using Xunit;
using Assert = Xunit.Assert;

namespace Telerik.MobileTesting.Tests
{
    /// <summary>
    /// The message server stand-in, started through MessageServerWrapper, with one device connected.
    /// </summary>
    public class DeviceFixture : IDisposable
    {
        public DeviceFixture()
        {
            // FreePort lets the OS choose an unused loopback port, so the fixture does not depend
            // on a fixed port being free.
            this.Port = MessageServerTests.FreePort();
            this.Wrapper = new MessageServerWrapper("node", MessageServerTests.TmTestPath, "127.0.0.1", this.Port);
            // Launching must succeed before the connect command can register the device; a failed
            // Assert here fails fixture construction, so every test in the collection fails
            // instead of running without a server.
            Assert.True(this.Wrapper.LaunchServer());
            Assert.True(this.Wrapper.ExecuteConnectCommand(5555));
            this.Url = "ws://127.0.0.1:" + this.Port;
            this.Agent = new Agent(this.Url);
            // Single throws unless exactly one device is reported, which ties every test to the
            // device connected above.
            this.DeviceId = this.Agent.GetDevices().Single();
        }

        public int Port { get; private set; }

        public string Url { get; private set; }

        public MessageServerWrapper Wrapper { get; private set; }

        public Agent Agent { get; private set; }

        public string DeviceId { get; private set; }

        /// <summary>
        /// The Agent is disposed before the server it talks to is stopped.
        /// </summary>
        public void Dispose()
        {
            this.Agent.Dispose();
            this.Wrapper.Stop();
        }
    }

    /// <summary>
    /// xUnit builds one DeviceFixture for every class marked with this collection name, disposes it
    /// after the last of them, and runs the tests of one collection one at a time, so the shared
    /// device never serves two runs at once.
    /// </summary>
    [CollectionDefinition("device")]
    public class DeviceCollection : ICollectionFixture<DeviceFixture>
    {
    }

    [Collection("device")]
    public class EngineTests : IDisposable
    {
        private readonly DeviceFixture fixture;
        /// <summary>
        /// xUnit creates a new EngineTests instance for each test, so each test gets its own
        /// GUID-named output folder and Dispose removes only that one.
        /// </summary>
        private readonly string output = Path.Combine(Path.GetTempPath(), "mt-run-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Keyed by display name, so the element column of a step line is looked up here; native
        /// and web elements share one key space.
        /// </summary>
        private readonly Dictionary<string, Element> elements = new Dictionary<string, Element>();

        public EngineTests(DeviceFixture fixture)
        {
            this.fixture = fixture;
            // Native elements sit under "Main" and are located by an id locator equal to their
            // name.
            foreach (var id in new[] { "title", "user", "slider", "date", "list", "grid", "picker", "segment", "switch", "map", "spinner" })
            {
                this.elements[id] = DataTests.NewElement(id, "Main", "{\"id\":\"" + id + "\"}");
            }

            // Web elements sit under "Web" and are located by name, except header, found by tag,
            // and buy, found by id.
            var web = new[] { "email", "agree", "plan", "customer", "gift", "size" }.Select(n => DataTests.NewElement(n, "Web", "{\"name\":\"" + n + "\"}")).ToList();
            web.Add(DataTests.NewElement("header", "Web", "{\"tagName\":\"H1\"}"));
            web.Add(DataTests.NewElement("buy", "Web", "{\"id\":\"buy\"}"));
            // The web elements are passed as children of webview; registering each one by
            // DisplayName afterwards lets step lines name it directly, while BuildTest's Parent
            // filter decides which entries go into a test's Elements.
            this.elements["webview"] = DataTests.NewElement("webview", "Main", "{\"id\":\"webview\"}", web.ToArray());
            foreach (var element in web)
            {
                this.elements[element.DisplayName] = element;
            }
        }

        public void Dispose()
        {
            if (Directory.Exists(this.output))
            {
                Directory.Delete(this.output, true);
            }
        }

        /// <summary>
        /// Builds a test from lines "Action|element|key=value;key=value"; "+" before the action
        /// sets ContinueOnFailure.
        /// </summary>
        internal Test BuildTest(string name, TestType type, StepPlatform platform, string app, params string[] lines)
        {
            // The test file path lies inside the per-instance output folder, and a fresh Guid
            // keeps the Id distinct from every other test built in the same run.
            var test = new Test(Path.Combine(this.output, name + ".mttest"), name, type) { Id = Guid.NewGuid(), AppIdentifier = app };
            foreach (var element in this.elements.Values.Where(e => e.Parent == null))
            {
                test.Elements.Add(element);
            }

            // Step numbers start at 1 and follow line order; the suite test later sees them
            // appended to step names, as in "Set text1".
            for (int i = 0; i < lines.Length; i++)
            {
                var parts = lines[i].Split('|');
                // Every line needs two '|' separators, otherwise parts[2] throws. Example:
                // "Tap|user|tapType=TapAtLocation;X=3;Y=4" becomes the flat array tapType,
                // TapAtLocation, X, 3, Y, 4; the split limit of 2 keeps any '=' inside a value. An
                // empty third part gives no arguments.
                var keyValues = parts[2].Length == 0 ? new string[0] : parts[2].Split(';').SelectMany(kv => kv.Split(new[] { '=' }, 2)).ToArray();
                // An empty element column gives Guid.Empty for actions such as Wait or ScreenShot;
                // a name missing from the dictionary throws KeyNotFoundException.
                var elementId = parts[1].Length == 0 ? Guid.Empty : this.elements[parts[1]].Id;
                // The leading '+' is stripped from the action name here and read again two lines
                // below to set ContinueOnFailure.
                var step = DataTests.NewStep(i + 1, elementId, parts[0].TrimStart('+'), keyValues);
                step.Platform = platform;
                step.ContinueOnFailure = parts[0].StartsWith("+");
                test.Steps.Add(step);
            }

            return test;
        }

        /// <summary>
        /// OutputDir is the per-instance folder; the screenshot assertions look for files in its
        /// "run" subfolder, named after RunName.
        /// </summary>
        internal RunContext Context(Device device, Test test)
        {
            return new RunContext { Type = RunType.Manual, RunName = "run", Device = device, Test = test, OutputDir = this.output, OutputFile = Path.Combine(this.output, "run.mtresult") };
        }

        /// <summary>
        /// The first Results level must hold exactly one entry; its Results are the tests, and
        /// their step results are flattened across tests in order, including the launch and close
        /// steps.
        /// </summary>
        private static IEnumerable<StepResult> Steps(AgentResult result)
        {
            return result.Results.Single().Results.SelectMany(t => t.Results);
        }

        private static void AssertAllPassed(AgentResult result)
        {
            // Each failure is reported as "operation name: details", so a failed Assert.Empty
            // prints which operation failed and why.
            var failed = Steps(result).SelectMany(s => s.Results).Where(o => o.Status != StatusType.Passed).Select(o => o.Name + ": " + o.Details.Value);
            Assert.Empty(failed);
            Assert.Equal(StatusType.Passed, result.Status);
        }

        /// <summary>
        /// Gesture, date, wait, screenshot and wait-for lines appended to both the Android and the
        /// iOS step lists.
        /// </summary>
        private static readonly string[] SharedGestures =
        {
            "Swipe|map|direction=Left",
            "PinchIn|map|X=1;Y=2;distance=30;steps=5",
            "PinchOut|map|X=1;Y=2;distance=30;steps=5",
            "TwoFingerRotate|map|X=1;Y=2;angle=90",
            "DragToPoint|map|startX=1;startY=2;endX=3;endY=4;steps=5",
            "DragToDisplacement|map|startX=1;startY=2;displacementX=3;displacementY=4;steps=5",
            "Gesture|map|touches=[[0,0],[5,5]]",
            "Set date|date|date=2026-01-02",
            "Wait||waitTime=10",
            "ScreenShot||fileName=shot.png",
            "Verify property value|date|property=date;value=2026-01-02;compareType=StartsWith",
            "Verify element exists|user|exists=true",
            "Verify element exists|spinner|exists=true",
            "Verify element is visible|spinner|isVisible=false",
            "Wait for element exists|user|exists=true;interval=10;timeout=1000",
            "Wait for element is visible|title|isVisible=true;interval=10;timeout=1000",
        };

        [Fact]
        public void AndroidTestRunsEveryAndroidAction()
        {
            // Android lines use the Android tap types and compare modes such as NotContains and
            // Like, followed by the shared gestures.
            var test = this.BuildTest("Android", TestType.Android, StepPlatform.Android, "com.demo", new[]
            {
                "Tap|user|tapType=TapCenter",
                "Tap|user|tapType=TapAtLocation;X=3;Y=4;tapCount=2",
                "Tap|user|tapType=TapCenterLeft",
                "Tap|user|tapType=TapCenterRight",
                "Tap|user|tapType=TapAndHold",
                "Set text|user|text=hello",
                "Set value|slider|value=5",
                "Select row|list|row=2;group=1",
                "Toggle|switch|toggleValue=true",
                "Zoom|map|zoomType=In",
                "Press hardware key||keyCode=Back",
                "Verify property value|user|property=text;value=hello;compareType=Equal",
                "Verify property value|switch|property=checked;value=true;compareType=Equal",
                "Wait for property value|slider|property=value;value=5;compareType=Equal;interval=10;timeout=1000",
                "Wait for property value|title|property=text;value=Bye;compareType=NotContains;interval=10;timeout=1000",
                "Wait for property value|title|property=text;value=^wel;compareType=Like;interval=10;timeout=1000",
                "Verify property value|title|property=text;value=^wel;compareType=Like",
            }.Concat(SharedGestures).ToArray());

            var result = new ExecutionEngine().Execute(this.Context(new AndroidDevice(this.fixture.Agent, this.fixture.DeviceId), test));

            AssertAllPassed(result);
            var steps = Steps(result).ToList();
            // The engine adds a launch step for the app before the first built line and a Close
            // step after the last one.
            Assert.Equal(new[] { "Launch 'com.demo'" }, steps.Take(1).Select(s => s.Name));
            Assert.Equal("Close", steps.Last().Name);
            // The operation's Screenshot value is the file name from the step, and the file itself
            // is written to output\run.
            Assert.Equal("shot.png", steps.SelectMany(s => s.Results).Single(o => o.Name == "ScreenShot").Screenshot);
            Assert.True(File.Exists(Path.Combine(this.output, "run", "shot.png")));
        }

        [Fact]
        public void IOSTestRunsEveryIOSAction()
        {
            // Unlike the Android test, these steps use StepPlatform.Generic, with the iOS tap
            // types and compare modes StartWith and RegEx.
            var test = this.BuildTest("IOS", TestType.IOS, StepPlatform.Generic, "com.demo", new[]
            {
                "Tap|user|tapType=Calculated",
                "Tap|user|tapType=AtLocation;X=3;Y=4",
                "Tap|user|tapType=CenterLeft",
                "Tap|user|tapType=CenterRight",
                "Tap|user|tapType=AndHold",
                "Set text|user|text=ab",
                "Type text|user|value=cd;delay=0",
                "Scroll to row|list|row=1;section=0;position=Top",
                "Scroll to item|grid|item=1;section=0;position=Top",
                "Select item|grid|item=3;section=0",
                "Select row|list|row=2;section=0",
                "Select row in component|picker|row=4;component=0",
                "Select selection item|segment|index=1",
                "Drag cell to index path|list|fromRow=0;fromSection=0;toRow=1;toSection=0",
                "Set Range Value|slider|value=3",
                "Toggle Switch|switch|toggle=true",
                "Press key||keyType=Return",
                "Verify property value|user|property=text;value=abcd;compareType=Equal",
                "Verify property value|grid|property=selectedItem;value=3;compareType=Equal",
                "Verify property value|picker|property=selectedRow;value=4;compareType=Equal",
                "Wait for property value|slider|property=value;value=3;compareType=Equal;interval=10;timeout=1000",
                "Wait for property value|title|property=text;value=Wel;compareType=StartWith;interval=10;timeout=1000",
                "Wait for property value|title|property=text;value=come$;compareType=RegEx;interval=10;timeout=1000",
                "Verify property value|title|property=text;value=COME$;compareType=RegEx",
            }.Concat(SharedGestures).ToArray());

            var result = new ExecutionEngine().Execute(this.Context(new IOSDevice(this.fixture.Agent, this.fixture.DeviceId), test));

            AssertAllPassed(result);
            // Only the trailing Close step is checked here; the launch step is not asserted for
            // iOS.
            Assert.Equal("Close", Steps(result).Last().Name);
        }

        [Fact]
        public void WebTestRunsEveryWebAction()
        {
            // For a web test the app identifier is a URL, and the engine opens it with a navigate
            // step rather than a launch step.
            var test = this.BuildTest("Web", TestType.Web, StepPlatform.Web, "http://shop.example/", new[]
            {
                "Click|buy|",
                "Verify Attribute|buy|Attribute=lastAction;value=click;compareType=Equal",
                "Click|buy|replace with Tap=true",
                "Verify Attribute|buy|Attribute=lastAction;value=tap;compareType=Equal",
                "Tap|buy|tapType=Center",
                "Tap|buy|tapType=AtPorint;X=1;Y=1",
                "Tap|buy|tapType=LeftCenter",
                "Tap|buy|tapType=RightCenter",
                "Tap|buy|tapType=Hold",
                "Scroll to element|buy|",
                "Set value|customer|value=Ann",
                "Set checked|gift|value=true",
                "Set Selected Value|size|value=S,M",
                "Verify Attribute|header|Attribute=class;value=header;compareType=Equal",
                "Verify Attribute|size|Attribute=selected;value=S,M;compareType=Equal",
                "Verify Value|customer|value=Ann;compareType=Equal",
                "Verify Text Content|header|value=Sh;compareType=StartsWith",
                "Verify element is checked|gift|isChecked=true",
                "Wait||waitTime=10",
            });

            var result = new ExecutionEngine().Execute(this.Context(new WebDevice(this.fixture.Agent, this.fixture.DeviceId), test));

            AssertAllPassed(result);
            // The engine's navigate step comes before the first built line.
            Assert.Equal("Navigate to 'http://shop.example/'", Steps(result).First().Name);
        }

        [Fact]
        public void HybridTestsRunWebActionsInsideTheNativeView()
        {
            // The same lines are built into one test per hybrid type, so both hybrid devices must
            // accept identical web actions inside the native webview.
            var lines = new[]
            {
                "Click|email|",
                "Tap|email|tapType=FromTopLeft",
                "Tap|email|tapType=WithOffset;X=1;Y=1",
                "Tap|email|tapType=LeftCenter",
                "Tap|email|tapType=RightCenter",
                "Tap|email|tapType=AndHold",
                "Scroll to element|email|",
                "Set value|email|value=a@b.c",
                "Set checked|agree|value=true",
                "Set Selected Value|plan|value=pro",
                "Verify Attribute|header|Attribute=class;value=head;compareType=Contains",
                "Verify element is checked|agree|isChecked=true",
                "Verify Text Content|header|value=Sign up;compareType=Equal",
                "Verify Value|email|value=a@b.c;compareType=Equal",
                "Wait||waitTime=10",
                "ScreenShot||fileName=hybrid.png",
            };
            var android = this.BuildTest("HybridAndroid", TestType.HybridAndroid, StepPlatform.Hybrid, "com.demo", lines);
            var ios = this.BuildTest("HybridIOS", TestType.HybridIOS, StepPlatform.Hybrid, "com.demo", lines);

            AssertAllPassed(new ExecutionEngine().Execute(this.Context(new AndroidHybridDevice(this.fixture.Agent, this.fixture.DeviceId), android)));
            AssertAllPassed(new ExecutionEngine().Execute(this.Context(new IOSHybridDevice(this.fixture.Agent, this.fixture.DeviceId), ios)));
            // Both hybrid runs write hybrid.png into the same output\run folder, so the assertion
            // only shows that at least one of them saved it.
            Assert.True(File.Exists(Path.Combine(this.output, "run", "hybrid.png")));
        }

        [Fact]
        public void FailuresSkipTheRestUnlessTheStepContinues()
        {
            var device = new AndroidDevice(this.fixture.Agent, this.fixture.DeviceId);
            var test = this.BuildTest("Fail", TestType.Android, StepPlatform.Android, "com.demo",
                "Verify property value|title|property=text;value=Goodbye;compareType=Equal",
                "Set text|user|text=x");

            var result = new ExecutionEngine().Execute(this.Context(device, test));

            // steps[0] is the engine's launch step, so steps[1] is the first built line.
            var steps = Steps(result).ToList();
            Assert.Equal(StatusType.Failed, result.Status);
            Assert.Equal(StatusType.Failed, steps[1].Status);
            // The failure text carries the element's actual title, 'Welcome', against the expected
            // value.
            Assert.Contains("'Welcome' is not equal to 'Goodbye'", steps[1].Results.Single().Details.Value);
            Assert.Equal(StatusType.Skipped, steps[2].Status);
            // After a failure the remaining built steps are skipped, but the final Close step
            // still runs and passes.
            Assert.Equal(StatusType.Passed, steps.Last().Status);

            // The '+' lets the run go on after the failed verify; the unknown action then fails
            // without '+', so the Set text step after it is skipped.
            test = this.BuildTest("Continue", TestType.Android, StepPlatform.Android, "com.demo",
                "+Verify property value|title|property=text;value=Goodbye;compareType=Equal",
                "Frobnicate|user|",
                "Set text|user|text=x");
            steps = Steps(new ExecutionEngine().Execute(this.Context(device, test))).ToList();
            Assert.Equal(StatusType.Failed, steps[1].Status);
            Assert.Equal("Unknown action descriptor", steps[2].Results.Single().Details.Value);
            Assert.Equal(StatusType.Skipped, steps[3].Status);

            // When launching an unknown app fails, the single built step is skipped and no Close
            // step follows, giving exactly two statuses.
            test = this.BuildTest("Missing", TestType.Android, StepPlatform.Android, "no.such.app", "Set text|user|text=x");
            steps = Steps(new ExecutionEngine().Execute(this.Context(device, test))).ToList();
            Assert.Contains("Unknown app", steps[0].Results.Single().Details.Value);
            Assert.Equal("Failed,Skipped", string.Join(",", steps.Select(s => s.Status)));
        }

        [Fact]
        public async Task TestListRecyclesTheAppAndCountsTheSuite()
        {
            // Tests created through the Manager get ids that a test list can refer to, with the
            // project stored in the output folder.
            var manager = new Manager(Provider.FileSystem);
            var project = await manager.CreateProjectAsync(this.output);
            var passing = this.BuildTest("Passing", TestType.Android, StepPlatform.Android, "wrong.app", "Set text|user|text=x");
            var failing = this.BuildTest("Failing", TestType.Android, StepPlatform.Android, "wrong.app",
                "Verify element exists|user|exists=false",
                "Set text|user|text=y");
            var list = await manager.CreateTestListAsync("Suite", TestListType.Android);
            foreach (var test in new[] { passing, failing })
            {
                var created = await manager.CreateTestAsync(test.Name, project, TestType.Android);
                created.AppIdentifier = test.AppIdentifier;
                created.Elements.Add(this.elements["user"]);
                created.Steps.AddRange(test.Steps);
                // Order takes the current count, so the two entries get 0 and 1.
                list.TestEntries.Add(new TestEntry { TestId = created.Id, Order = list.TestEntries.Count });
            }

            list.Settings.AppIdentifier = "com.demo";
            list.Settings.RecycleApp = true;
            // The Test is null because a TestSuite run takes its tests from the TestList.
            var context = this.Context(new AndroidDevice(this.fixture.Agent, this.fixture.DeviceId), null);
            context.Type = RunType.TestSuite;
            context.TestList = list;

            var result = new ExecutionEngine().Execute(context);

            var tests = result.Results.Single().Results;
            // With RecycleApp the launch appears only at the start of the first test and Close
            // only at the end of the last; the launch uses the list's "com.demo" although both
            // tests were built with "wrong.app".
            Assert.Equal(new[] { "Launch 'com.demo'", "Set text1" }, tests[0].Results.Select(s => s.Name));
            // The verify expects user to be missing, so it fails and Set text2 is skipped, while
            // the list's Close still runs.
            Assert.Equal(new[] { "Verify element exists1", "Set text2", "Close" }, tests[1].Results.Select(s => s.Name));
            Assert.Equal(StatusType.Failed, result.Status);
            var stats = result.Statistics;
            // Worked counts: passed steps 3 are the launch, Set text1 and Close; the failed one is
            // the verify; the skipped one is Set text2. Operations count the same way, one per
            // step.
            Assert.Equal(new[] { 1, 1, 0 }, new[] { stats.TestStats.Passed, stats.TestStats.Failed, stats.TestStats.Skipped });
            Assert.Equal(new[] { 3, 1, 1 }, new[] { stats.StepStats.Passed, stats.StepStats.Failed, stats.StepStats.Skipped });
            Assert.Equal(new[] { 3, 1, 1 }, new[] { stats.OperationStats.Passed, stats.OperationStats.Failed, stats.OperationStats.Skipped });
            Assert.Equal(1, stats.SuiteStats.Failed);
            // The second test holds Set text2, skipped, and Close, passed, giving 2.
            Assert.Equal(2, tests[1].Statistics.StepStats.Passed + tests[1].Statistics.StepStats.Skipped);

            // A recycled app whose first launch failed is launched again by the next test.
            var unknown = await manager.CreateTestAsync("Unknown", project, TestType.Android);
            // This test has no steps, so its result depends only on launching an app that does not
            // exist.
            unknown.AppIdentifier = "no.such.app";
            var retry = await manager.CreateTestListAsync("Retry", TestListType.Android);
            retry.Settings.RecycleApp = true;
            retry.TestEntries.Add(new TestEntry { TestId = unknown.Id, Order = 0 });
            // The second entry reuses the passing test from the first list by id.
            retry.TestEntries.Add(new TestEntry { TestId = list.TestEntries[0].TestId, Order = 1 });
            context.TestList = retry;
            tests = new ExecutionEngine().Execute(context).Results.Single().Results;
            Assert.Equal(StatusType.Failed, tests[0].Status);
            // Because the first launch failed, the second test gets its own launch step, runs its
            // step and closes, and passes.
            Assert.Equal(new[] { "Launch 'com.demo'", "Set text1", "Close" }, tests[1].Results.Select(s => s.Name));
            Assert.Equal(StatusType.Passed, tests[1].Status);
        }
    }
}
