/*
 * Runs the code generator and the compiler singletons end to end on disk. Generated C# and VB
 * classes are written into a temporary folder for each test and compiled through
 * CompileService.Instance into folder/bin. The resulting dll is then read back with reflection to
 * prove which types and methods it holds. Options builds every CompileOptions the same way, so
 * tests differ only in their sources and dll name. Failures are read from CompileErrors right
 * after the Compile call they belong to.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Telerik.MobileTesting.Compiler;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telerik.MobileTesting.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own folder from the
    /// constructor and loses it in Dispose. Tests run one at a time because of the assembly
    /// attribute above: they share the CompileErrors of the compiler singleton, and one of them
    /// changes PATH for the whole process.
    /// </summary>
    public class CompilerTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "mt-compiler-" + Guid.NewGuid().ToString("N"));

        public CompilerTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        private CompileOptions Options(string dllName, params string[] files)
        {
            return this.Options(CompilerType.CSharp, dllName, files);
        }

        private CompileOptions Options(CompilerType type, string dllName, params string[] files)
        {
            // Output goes to folder/bin/dllName, so a dll name used twice in one test targets the
            // same file.
            var options = new CompileOptions(type) { ProjectPath = this.folder, OutputPath = Path.Combine(this.folder, "bin", dllName) };
            options.AddSourceFiles(files);
            return options;
        }

        [Fact]
        public void EveryTemplateIsFilledWithSafeNames()
        {
            var service = CodeGenService.Instance;
            // The generators come in C#/VB pairs, in the same platform order as bases. The index
            // arithmetic below depends on this, so the two arrays must stay aligned.
            var generators = new Func<string, string, string>[]
            {
                service.GenerateCSharpGenericCodeClass, service.GenerateVBGenericCodeClass,
                service.GenerateCSharpAndroidCodeBehind, service.GenerateVBAndroidCodeBehind,
                service.GenerateCSharpIOSCodeBehind, service.GenerateVBIOSCodeBehind,
                service.GenerateCSharpWebCodeBehind, service.GenerateVBWebCodeBehind,
                service.GenerateCSharpHybridAndroidCodeBehind, service.GenerateVBHybridAndroidCodeBehind,
                service.GenerateCSharpHybridIOSCodeBehind, service.GenerateVBHybridIOSCodeBehind,
            };
            var bases = new[] { "AndroidTestBase", "IOSTestBase", "WebTestBase", "HybridAndroidTestBase", "HybridIOSTestBase" };

            for (int i = 0; i < generators.Length; i++)
            {
                // The namespace has a space and the class starts with a digit. The asserts expect
                // 'My_App.2x' (space to '_', dot kept) and '__Login' from '1 Login', and no '$'
                // left in any output.
                string code = generators[i]("My App.2x", "1 Login");
                Assert.Contains("My_App.2x", code);
                Assert.Contains("__Login", code);
                Assert.DoesNotContain("$", code);
                if (i >= 2)
                {
                    // The two generic generators are skipped. After that each pair shares one
                    // base: i = 2 or 3 gives (0 or 1)/2 = 0, AndroidTestBase, and i = 10 or 11
                    // gives 4, HybridIOSTestBase.
                    Assert.Contains(bases[(i - 2) / 2], code);
                }
            }

            Assert.Contains("class Plain", service.GenerateCSharpGenericCodeClass("Demo", "Plain"));
            Assert.Contains("namespace Demo", service.GenerateCSharpGenericCodeClass("Demo", "Plain"));
        }

        [Fact]
        public void CompilesFilesAndInMemorySourcesIntoALoadableDll()
        {
            string file = Path.Combine(this.folder, "Generated.cs");
            File.WriteAllText(file, CodeGenService.Instance.GenerateCSharpGenericCodeClass("Demo.Tests", "Generated"));
            var options = this.Options("Demo.dll", file);
            options.AddSources("namespace Demo { public class InMemory { public int Answer() { return 42; } } }");

            Assert.True(CompileService.Instance.Compile(options), string.Join("\n", CompileService.Instance.CompileErrors));

            // ReadAllBytes closes the file at once, and Assembly.Load(byte[]) keeps no handle on
            // it. This lets the second compile below write Demo.dll again.
            var assembly = Assembly.Load(File.ReadAllBytes(options.OutputPath));
            Assert.NotNull(assembly.GetType("Demo.Tests.Generated"));
            Assert.NotNull(assembly.GetType("Demo.InMemory"));

            // This uses the same output name with no files and only an in-memory source. A fresh
            // build holding Demo.Changed is expected even though Demo.dll was just written.
            var changed = this.Options("Demo.dll");
            changed.AddSources("namespace Demo { public class Changed { } }");
            Assert.True(CompileService.Instance.Compile(changed));
            Assert.NotNull(Assembly.Load(File.ReadAllBytes(changed.OutputPath)).GetType("Demo.Changed"));
        }

        [Fact]
        public void ASourceWithAnErrorFailsWithFileAndLine()
        {
            string file = Path.Combine(this.folder, "Broken.cs");
            File.WriteAllText(file, "namespace Demo\n{\n    public class Broken { int x = \"text\"; }\n}\n");

            Assert.False(CompileService.Instance.Compile(this.Options("Broken.dll", file)));

            string error = CompileService.Instance.CompileErrors.First().ToString();
            Assert.Contains("Broken.cs", error);
            Assert.Contains("line '3'", error);
        }

        [Fact]
        public void VisualBasicCompilesThroughTheVbncStandIn()
        {
            // Putting the VisualBasic folder under the test output directory at the front of PATH
            // makes programs started by name be looked up there first. The change lasts for the
            // rest of the process.
            string stub = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VisualBasic");
            Environment.SetEnvironmentVariable("PATH", stub + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            string file = Path.Combine(this.folder, "Price.vb");
            string method = "        Public Shared Function Times(a As Integer, b As Integer) As Integer\n            Return a * b\n        End Function\n    End Class";
            // Swapping the indented 'End Class' for the method text, which ends with that same
            // line, puts Times inside the generated Price class. Times(6, 7) must then return 42.
            File.WriteAllText(file, CodeGenService.Instance.GenerateVBGenericCodeClass("Store", "Price").Replace("    End Class", method));
            var options = this.Options(CompilerType.VB, "Store.dll", file);

            Assert.True(CompileService.Instance.Compile(options), string.Join("\n", CompileService.Instance.CompileErrors));
            var type = Assembly.Load(File.ReadAllBytes(options.OutputPath)).GetType("Store.Price");
            Assert.Equal(42, type.GetMethod("Times").Invoke(null, new object[] { 6, 7 }));

            string broken = Path.Combine(this.folder, "Broken.vb");
            File.WriteAllText(broken, "Namespace Store\n    Public Class Broken\n        Public Shared Function Value() As Integer\n            Return missing\n        End Function\n    End Class\nEnd Namespace\n");
            Assert.False(CompileService.Instance.Compile(this.Options(CompilerType.VB, "Broken.dll", broken)));
            Assert.Contains(CompileService.Instance.CompileErrors, e => e.ToString().Contains("Broken.vb") && e.ToString().Contains("line '4'"));
        }

        [Fact]
        public void CompileIsSkippedWhileTheDllIsNewerAndCleanUpDeletesIt()
        {
            string file = Path.Combine(this.folder, "Code.cs");
            File.WriteAllText(file, "public class Code { }");
            var options = this.Options("Code.dll", file);
            Assert.True(CompileService.Instance.Compile(options));

            // The source now holds invalid code but is dated ten minutes before the dll. A compile
            // that still succeeds with no errors therefore shows that the build was skipped.
            File.WriteAllText(file, "public class Code { broken }");
            File.SetLastWriteTime(file, DateTime.Now.AddMinutes(-10));
            File.SetLastWriteTime(options.OutputPath, DateTime.Now);
            Assert.True(CompileService.Instance.Compile(this.Options("Code.dll", file)));
            Assert.Empty(CompileService.Instance.CompileErrors);

            // Dated a minute after the dll, the source counts as newer, so the broken code is
            // compiled and fails.
            File.SetLastWriteTime(file, DateTime.Now.AddMinutes(1));
            Assert.False(CompileService.Instance.Compile(this.Options("Code.dll", file)));

            CompileService.Instance.CleanUp(options);
            Assert.False(File.Exists(options.OutputPath));
        }

        [Fact]
        public void ReferencesAreKeptResolvedInTheProjectOrSkipped()
        {
            File.WriteAllText(Path.Combine(this.folder, "local.dll"), string.Empty);
            string rooted = Path.Combine(Path.GetTempPath(), "anywhere.dll");

            var references = CompileService.Instance.ResolveProjectReferences(this.folder, rooted, "local.dll", "Unknown.Assembly");

            // The order follows the input. The rooted path comes back as given, and 'local.dll'
            // resolves to the file in the project folder. 'Unknown.Assembly' is dropped.
            Assert.Equal(new[] { rooted, Path.Combine(this.folder, "local.dll") }, references);
        }
    }
}
