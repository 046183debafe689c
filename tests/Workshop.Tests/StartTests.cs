/*
 * Starts the program from a fresh copy of its folder under mono and checks the lines that a
 * recorder plug-in writes, and also runs the utility library's in-code tests. StartRecorderPlugin
 * registers its handlers only when WORKSHOP_START_RECORD is set. It collects each command-line
 * argument event, and on startup it writes the session state, the working folder and those
 * arguments to the record file before asking the program to exit. CopyProgram builds the folder,
 * StartMono launches an executable with the record path in its environment, and each test compares
 * the record's lines with the expected ones.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using PelvaNex.Selralia.Framework.Plugins;
using Xunit;
using Assert = Xunit.Assert;
using PluginManager = PelvaNex.Selralia.Framework.PluginManager;

namespace Workshop.Tests
{
    /// <summary>
    /// A plug-in that the start tests put into a copy of the program folder (only there is WORKSHOP_START_RECORD set):
    /// it notes each command-line argument event, and on ApplicationStartup writes them with the session state, then
    /// sends ExitApplication.
    /// </summary>
    public class StartRecorderPlugin : IFrameworkPlugin
    {
        /// <summary>
        /// Static, so both handlers share the one list for the life of the process.
        /// </summary>
        static readonly List<string> Lines = new List<string>();

        public void RegisterPlugin()
        {
            string record = Environment.GetEnvironmentVariable("WORKSHOP_START_RECORD");
            // Without the variable, as when the test runner loads this assembly, no handler is
            // registered.
            if (record == null) return;
            PluginManager.RegisterPlugin(arg =>
            {
                CommandLineArgumentStruct argument = (CommandLineArgumentStruct)arg.Value.Argument;
                // An argument with no value gives "exit=", and one with no name gives
                // "=plain.x_t".
                Lines.Add(argument.ArgumentName + "=" + argument.ArgumentValue);
                return new PluginEventResult(null);
            }, new PluginEvent(StandardPluginEvents.ApplicationCommandLineArgumentProcessing));
            PluginManager.RegisterPlugin(arg =>
            {
                // Both lines go in at index 0, so the session line inserted after this one ends up
                // first, and the arguments follow the folder line.
                Lines.Insert(0, "folder=" + Environment.CurrentDirectory);
                Lines.Insert(0, "session=" + SelraliaSession.IsSessionStarted);
                File.WriteAllLines(record, Lines);
                PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.ExitApplication));
                return new PluginEventResult(null);
            }, new PluginEvent(StandardPluginEvents.ApplicationStartup));
        }
    }

    public class StartTests
    {
        /// <summary>A copy of the program folder with this assembly as its only plug-in.</summary>
        static string CopyProgram()
        {
            string tests = Path.GetDirectoryName(typeof(StartTests).Assembly.Location);
            string program = Path.Combine(tests, "..", "Workshop");
            string folder = Path.Combine(Path.GetTempPath(), "WorkshopStart" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Plugins"));
            // The program's files are copied first, so a test-folder dll with the same name is
            // skipped.
            foreach (string file in Directory.GetFiles(program).Concat(Directory.GetFiles(tests, "*.dll")))
            {
                string target = Path.Combine(folder, Path.GetFileName(file));
                // The test assembly is left out of the root so that it is found only under
                // Plugins.
                if (!File.Exists(target) && Path.GetFileName(file) != "Workshop.Tests.dll") File.Copy(file, target);
            }
            File.Copy(typeof(StartTests).Assembly.Location, Path.Combine(folder, "Plugins", "Workshop.Tests.dll"));
            return folder;
        }

        static Process StartMono(string exe, string record, params string[] args)
        {
            // Each argument is quoted so that "-file=/tmp/a b.x_t" stays one argument despite its
            // space.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
            info.UseShellExecute = false;
            // The working directory is not the copy, so the expected folder= line holds only if
            // the started program changes to its own folder.
            info.WorkingDirectory = Path.GetTempPath();
            info.EnvironmentVariables["WORKSHOP_START_RECORD"] = record;
            return Process.Start(info);
        }

        static string[] WaitForRecord(string record)
        {
            // Polls every 100 ms for up to 600 tries (60 s), then waits 500 ms more so the writer
            // can finish. If the file never appears, ReadAllLines throws.
            for (int i = 0; i < 600 && !File.Exists(record); i++) Thread.Sleep(100);
            Thread.Sleep(500);
            return File.ReadAllLines(record);
        }

        [Fact]
        public void FrameworkCoreLoadsThePluginsStartsTheSessionAndEndsOnExitApplication()
        {
            string folder = CopyProgram();
            string record = Path.Combine(folder, "record.txt");
            using (Process process = StartMono(Path.Combine(folder, "Framework.Core.exe"), record, "-exit"))
            {
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
            }
            // Framework.Core wrote the record itself before exiting, so the file is read at once.
            Assert.Equal(new[] { "session=True", "folder=" + folder, "exit=" }, File.ReadAllLines(record));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void LauncherStartsFrameworkCoreFromItsFolderWithTheArgumentsSplitAndRebuilt()
        {
            string folder = CopyProgram();
            string record = Path.Combine(folder, "record.txt");
            // The arguments test both forms: the dash and the slash prefix, a name=value pair, and
            // a bare value.
            using (Process launcher = StartMono(Path.Combine(folder, "Workshop.exe"), record, "-file=/tmp/a b.x_t", "plain.x_t", "/exit", "/debug"))
            {
                Assert.True(launcher.WaitForExit(60000));
                Assert.Equal(0, launcher.ExitCode);
            }
            // The record comes from the Framework.Core that the launcher started, so it is polled
            // for instead of being read when the launcher exits.
            Assert.Equal(new[] { "session=True", "folder=" + folder, "file=/tmp/a b.x_t", "=plain.x_t", "exit=", "debug=" }, WaitForRecord(record));
            Thread.Sleep(2000);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void UtilityInCodeTestsRunThroughUnitTestManager()
        {
            // The Pair type only selects the utility assembly whose marked tests are run.
            UnitTestResult[] results = UnitTestManager.RunAllTestsOnAssembly(typeof(Pair<int, int>).Assembly);
            Assert.NotEmpty(results);
            // ArrayDataView.Test shows a WinForms DataGrid bound to it: Mono's DataGrid reads the rows' reflected
            // properties from the list object itself and fails; it passes only where WinForms binds ICustomTypeDescriptor rows.
            Assert.All(results.Where(r => r.ClassName != "ArrayDataView"), r => Assert.True(r.Succeeded, r.ClassName + "." + r.TestName + ": " + r.Description));
            // Facet's class carries no UnitTest mark, so its in-code test (both windings of one triangle) is run by name.
            UnitTestResult facet = UnitTestManager.RunTest(typeof(Facet), typeof(Facet).GetMethod("Test"));
            Assert.True(facet.Succeeded, facet.Description);
        }
    }
}
