/*
 * Runs one test, selected steps of one test, or a test list from the command line, and returns an
 * exit code: 0 when the run passed, 1 when it failed or the project's code does not compile, and 2
 * for bad arguments or a setup problem. Main parses and checks the /name=value options and hands
 * them to Run. Run loads the project, finds the test or list, compiles any code items, connects to
 * the message server and picks a device. It then fills a RunContext and lets an ExecutionEngine
 * execute it. The single AgentResult is written as indented JSON or, through ToJUnit and
 * ToTestcase, as a JUnit XML testsuite.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ExecutionResults;
using Telerik.MobileTesting.Data.Extensions;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Data.Providers;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.Logging;
using Telerik.MobileTesting.Runner.Parsers.JUnit;
using Telerik.MobileTesting.Runtime;

namespace Telerik.MobileTesting.Runner
{
    /// <summary>
    /// The runner's start: loads the project, compiles its code, connects to the device through the
    /// message server, runs a test or a test list and writes the result file.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Printed, with exit code 2, when the arguments fail the checks in Main.
        /// </summary>
        private const string Usage = "Usage: Telerik.MobileTesting.Runner.exe /msgServer=ws://HOST:PORT /project=DIR (/test=FILE.mttest [/steps=N,N...] | /list=FILE.mtlist) [/deviceId=ID] [/runName=NAME] [/output=FILE] [/resultType=0|1|2]";

        public static int Main(string[] args)
        {
            // Only arguments shaped /name=value become options; the name is the text before the
            // first '=' and compares case-insensitively, so /Project=C:\p and /project=C:\p
            // address the same key, and the value keeps any later '=' signs.
            var options = args.Where(a => a.StartsWith("/") && a.Contains("="))
                .ToDictionary(a => a.Substring(1, a.IndexOf('=') - 1), a => a.Substring(a.IndexOf('=') + 1), StringComparer.OrdinalIgnoreCase);
            string server, projectPath, testPath, listPath, steps;
            int step;
            options.TryGetValue("test", out testPath);
            options.TryGetValue("list", out listPath);
            options.TryGetValue("steps", out steps);
            // msgServer and project are required, exactly one of test and list must be given, and
            // steps is allowed only with test, each comma-separated part being plain digits
            // (NumberStyles.None allows no sign, space or overflow); /steps=1,3 passes while
            // /steps=1,,3 or /steps=-1 prints the usage.
            if (!options.TryGetValue("msgServer", out server) || !options.TryGetValue("project", out projectPath) || (testPath == null) == (listPath == null)
                || (steps != null && (testPath == null || !steps.Split(',').All(s => int.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out step)))))
            {
                Console.WriteLine(Usage);
                return 2;
            }

            var logger = new ConsoleLogger();
            try
            {
                return Run(options, server, projectPath, testPath, listPath, logger);
            }
            catch (Exception ex)
            {
                // Any exception escaping Run ends with exit code 2, and the inner exception's
                // message is logged in preference to the outer one when there is one.
                logger.LogError((ex.InnerException ?? ex).Message);
                return 2;
            }
        }

        private static int Run(IDictionary<string, string> options, string server, string projectPath, string testPath, string listPath, ConsoleLogger logger)
        {
            var manager = new Manager(Provider.FileSystem);
            // Blocks until the project is loaded; the tests, lists and code items looked up below
            // all come from this manager.
            var project = manager.LoadProjectAsync(projectPath).GetAwaiter().GetResult();
            Test test = null;
            TestList list = null;
            if (testPath != null)
            {
                // Test paths are relative to the project folder; a rooted argument replaces the
                // base, since Path.Combine keeps the second path when it is rooted. Matching is
                // exact string equality on full paths, so project C:\p with /test=a\t.mttest looks
                // for C:\p\a\t.mttest.
                testPath = Path.GetFullPath(Path.Combine(project.Path, testPath));
                test = manager.Tests.FirstOrDefault(t => t.Path == testPath);
            }
            else
            {
                // List paths resolve under the project's TestLists folder, so /list=smoke.mtlist
                // becomes <project>\TestLists\smoke.mtlist.
                listPath = Path.GetFullPath(Path.Combine(project.Path, "TestLists", listPath));
                list = manager.TestLists.FirstOrDefault(l => l.Path == listPath);
            }

            if (test == null && list == null)
            {
                logger.LogError("Unknown test or test list: " + (testPath ?? listPath));
                return 2;
            }

            // Compiling happens only when the project has code items. A compile error counts as a
            // failed run (exit 1), not a setup error, and on success the references are loaded
            // before the project's own dll.
            if (manager.CodeItems.Any())
            {
                if (!CodeHandler.Instance.CompileProject(project))
                {
                    logger.LogError(CodeHandler.Instance.CompileError);
                    return 1;
                }

                CodeHandler.Instance.LoadProjectReferences(project);
                CodeHandler.Instance.LoadProjectDll(project);
            }

            Agent agent;
            try
            {
                // Whatever the constructor throws is reported as an unreachable server, with exit
                // code 2.
                agent = new Agent(server);
            }
            catch (Exception ex)
            {
                logger.LogError(string.Format("Cannot reach the message server at {0}: {1}", server, ex.Message));
                return 2;
            }

            string deviceId;
            if (!options.TryGetValue("deviceId", out deviceId))
            {
                // Without /deviceId the first device the server lists is used; an id that is given
                // is passed on without being checked against that list.
                deviceId = agent.GetDevices().FirstOrDefault();
            }

            // Null here only when no device was named and the server lists none.
            if (deviceId == null)
            {
                logger.LogError("No device is connected to the message server at " + server);
                return 2;
            }

            string name = test != null ? test.Name : list.Name;
            string output, resultType, steps;
            options.TryGetValue("resultType", out resultType);
            options.TryGetValue("steps", out steps);
            // resultType 1 writes one JUnit testcase per test and 2 one per step; any other value,
            // or none, writes JSON. A missing /output defaults to <project>\Results\<name>.xml or
            // .mtresult, where name is the test's or the list's name.
            bool junit = resultType == "1" || resultType == "2";
            if (!options.TryGetValue("output", out output))
            {
                output = Path.Combine(project.Path, "Results", name + (junit ? ".xml" : ".mtresult"));
            }

            string runName;
            // Steps give RunType.Step, a single test without steps gives Manual, and a list gives
            // TestSuite. int.Parse cannot fail here because Main already checked every part. The
            // device class follows the test's type, or the type the list reports for its tests,
            // and the run name defaults to the same name.
            var context = new RunContext
            {
                Type = steps != null ? RunType.Step : test != null ? RunType.Manual : RunType.TestSuite,
                SelectedSteps = steps != null ? steps.Split(',').Select(int.Parse).ToList() : null,
                RunName = options.TryGetValue("runName", out runName) ? runName : name,
                Device = CreateDevice(test != null ? test.TestType : list.GetTestsType(), agent, deviceId),
                Test = test,
                TestList = list,
                OutputFile = Path.GetFullPath(output),
                OutputDir = Path.GetDirectoryName(Path.GetFullPath(output)),
                Log = logger
            };

            // Handlers are attached before Execute so that every event of the run reaches the log.
            var engine = new ExecutionEngine();
            engine.StepExecuted += (t, step, result) => logger.LogInfo("{0} / {1}: {2}", t.Name, result.Name, result.Status);
            engine.TestExecuted += (t, result) => logger.LogInfo("Test {0}: {1}", t.Name, result.Status);
            engine.LogMessage += (type, message) => logger.LogError(message);
            var agentResult = engine.Execute(context);
            // The connection is closed as soon as execution returns, before any result is written.
            agent.Dispose();

            // Creates the output folder if it is missing; the StreamWriter then replaces any
            // existing file of that name.
            Directory.CreateDirectory(context.OutputDir);
            using (var writer = new StreamWriter(context.OutputFile))
            {
                if (junit)
                {
                    new XmlSerializer(typeof(testsuite)).Serialize(writer, ToJUnit(agentResult, resultType == "2"));
                }
                else
                {
                    // The JSON file holds an array with the one agent result.
                    writer.Write(JsonConvert.SerializeObject(new[] { agentResult }, Formatting.Indented));
                }
            }

            logger.LogInfo("Run {0}: {1}. Result: {2}", context.RunName, agentResult.Status, context.OutputFile);
            // Only a Passed run gives exit code 0; every other status gives 1.
            return agentResult.Status == StatusType.Passed ? 0 : 1;
        }

        /// <summary>
        /// Android, IOS and the two hybrid types map to their own device classes; any other test
        /// type gets a WebDevice.
        /// </summary>
        private static Device CreateDevice(TestType type, Agent agent, string deviceId)
        {
            switch (type)
            {
                case TestType.Android:
                    return new AndroidDevice(agent, deviceId);
                case TestType.IOS:
                    return new IOSDevice(agent, deviceId);
                case TestType.HybridAndroid:
                    return new AndroidHybridDevice(agent, deviceId);
                case TestType.HybridIOS:
                    return new IOSHybridDevice(agent, deviceId);
                default:
                    return new WebDevice(agent, deviceId);
            }
        }

        /// <summary>
        /// One testcase per test, or per step; a failed one carries the first failure's reason.
        /// </summary>
        private static testsuite ToJUnit(AgentResult result, bool perStep)
        {
            // Single needs exactly one suite, the shape ResultFactory.CreateAgentResult builds;
            // none, or more than one, would throw.
            var suite = result.Results.Single();
            // Per step, each step becomes a testcase classed under its test. Otherwise each test
            // becomes one testcase classed under the suite, with all its steps' operations
            // flattened so the first failed operation anywhere in the test gives the reason. A
            // suite of 2 tests with 3 steps each yields 6 testcases per step or 2 per test.
            var cases = perStep
                ? suite.Results.SelectMany(t => t.Results.Select(s => ToTestcase(s.Name, t.Name, s.Status, s.Results, s.StartTime, s.EndTime)))
                : suite.Results.Select(t => ToTestcase(t.Name, suite.Name, t.Status, t.Results.SelectMany(s => s.Results), t.StartTime, t.EndTime));
            var testcases = cases.ToArray();
            // failures counts the testcases that carry a failure item; errors stays 0, and times
            // are the seconds between start and end.
            return new testsuite
            {
                name = suite.Name,
                timestamp = result.StartTime,
                hostname = Environment.MachineName,
                tests = testcases.Length,
                failures = testcases.Count(c => c.Item is testsuiteTestcaseFailure),
                errors = 0,
                time = (decimal)(result.EndTime - result.StartTime).TotalSeconds,
                testcase = testcases
            };
        }

        private static testsuiteTestcase ToTestcase(string name, string className, StatusType status, IEnumerable<OperationResult> operations, DateTime start, DateTime end)
        {
            var testcase = new testsuiteTestcase { name = name, classname = className, time = (decimal)(end - start).TotalSeconds };
            // The failed operation is used only when the status itself is Failed: its detail text
            // becomes both message and body, and its name the failure type. With no failed
            // operation or no details, the message is just "Failed". Skipped gets an empty skipped
            // item, and any other status leaves Item null, which JUnit reads as passed.
            var failed = operations.FirstOrDefault(o => o.Status == StatusType.Failed);
            if (status == StatusType.Failed)
            {
                string message = failed != null && failed.Details != null ? failed.Details.Value : "Failed";
                testcase.Item = new testsuiteTestcaseFailure { message = message, type = failed != null ? failed.Name : null, Value = message };
            }
            else if (status == StatusType.Skipped)
            {
                testcase.Item = new testsuiteTestcaseSkipped();
            }

            return testcase;
        }
    }
}
