/*
 * Builds a project whose project, test and element names are not valid C# identifiers, generates
 * the elements source and compiles it to a DLL. It then reflects over the result to check how
 * names were rewritten and which locator each field holds.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Telerik.MobileTesting.Compiler;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Data.Providers;
using Telerik.MobileTesting.Runtime.Elements;
using Xunit;

namespace Telerik.MobileTesting.Tests
{
    public class RuntimeTests
    {
        [Fact]
        public async Task GeneratedElementsCompileWhateverTheNames()
        {
            string root = Path.Combine(Path.GetTempPath(), "mt-elements-" + Guid.NewGuid().ToString("N"), "My App.2x");
            var manager = new Manager(Provider.FileSystem);
            var project = await manager.CreateProjectAsync(root);
            var test = await manager.CreateTestAsync("1 Login", project, TestType.Android);
            // The manager merges a new test's elements in the background; waiting for it keeps
            // the screen names below from depending on when that merge runs.
            await manager.MergeElements(test);
            var first = DataTests.NewElement("ok button", "1 Login", "{\"id\":\"a\"}", DataTests.NewElement("ok button", "x", "{\"text\":\"say \\\"hi\\\"\"}"));
            var second = DataTests.NewElement("ok button", "1 Login", "{\"id\":\"b\"}");
            // Sharing first's screen puts every same-named element in one generated class.
            second.ScreenId = first.ScreenId;
            test.Elements.Add(first);
            test.Elements.Add(second);
            // This test of another type is part of the generated file and has to compile too.
            await manager.CreateTestAsync("Other", project, TestType.Web);

            var options = new CompileOptions(CompilerType.CSharp) { ProjectPath = root, OutputPath = Path.Combine(root, "bin", "Elements.dll") };
            options.AddSources(ElementsCodeGenerator.Instance.GenerateFile(project));
            try
            {
                Assert.True(CompileService.Instance.Compile(options), string.Join("\n", CompileService.Instance.CompileErrors));
                // Loading from bytes leaves the DLL unlocked so the finally block can delete it.
                // 'My App.2x' becomes My_App._x, and '1 Login' becomes __Login. The nested screen
                // class gets a 1 because C# forbids a member named like its enclosing type.
                var screen = Assembly.Load(File.ReadAllBytes(options.OutputPath)).GetType("My_App._x.Elements.__Login+__Login1");
                // Duplicate field names take suffixes in order: first, its nested element, then
                // second. The escaped quotes in the nested locator survive compilation.
                Assert.Equal(new[] { "{\"id\":\"a\"}" }, (string[])screen.GetField("ok_button").GetValue(null));
                Assert.Equal(new[] { "{\"text\":\"say \\\"hi\\\"\"}" }, (string[])screen.GetField("ok_button1").GetValue(null));
                Assert.Equal(new[] { "{\"id\":\"b\"}" }, (string[])screen.GetField("ok_button2").GetValue(null));
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(root), true);
            }
        }
    }
}
