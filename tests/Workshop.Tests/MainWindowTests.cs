/*
 * Runs the built program as a separate mono process with a HOME of its own, reads and sets a
 * setting through the settings plug-in, and sends the file-association event and checks the
 * registry keys it leaves. The settings plug-in is registered in the static constructor, which
 * runs once for the type before its first test, so the registration is not repeated for every test
 * instance.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.Workshop.GUI;
using Xunit;
using Assert = Xunit.Assert;
using PluginManager = PelvaNex.Selralia.Framework.PluginManager;

namespace Workshop.Tests
{
    /// <summary>The main window's start and end (the GUI with the Settings plug-in), and the Workshop settings behind it.</summary>
    public class MainWindowTests
    {
        static MainWindowTests()
        {
            // What the program does on loading the settings plug-in.
            new PelvaNex.Selralia.Workshop.Settings.PluginRegistration().RegisterPlugin();
        }

        [Fact]
        public void ProgramStartedWithExitLoadsItsPluginsAndEndsWithZero()
        {
            // The program is expected in a Workshop directory next to the test assembly's
            // directory.
            string program = Path.Combine(Path.GetDirectoryName(typeof(MainWindowTests).Assembly.Location), "..", "Workshop", "Framework.Core.exe");
            // A new HOME for each run, so Mono's registry files are written under it and can be
            // checked and removed.
            string home = Path.Combine(Path.GetTempPath(), "WorkshopHome" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + program + "\" -exit");
            info.UseShellExecute = false;
            info.EnvironmentVariables["HOME"] = home;
            // Makes Mono overlook differences of case and path separators when the program opens
            // files.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(info))
            {
                // Only the GUI plug-in acts on -exit, once its main window has loaded.
                bool ended = process.WaitForExit(90000);
                // After 90 seconds the process is killed so a hung program does not outlive the
                // test.
                if (!ended) process.Kill();
                Assert.True(ended, "the program did not end");
                Assert.Equal(0, process.ExitCode);
            }
            // The settings plug-in initialised the Workshop settings with their defaults.
            Assert.True(File.Exists(Path.Combine(home, ".mono", "registry", "CurrentUser", "software", "selralia", "workshop", "values.xml")));
            // Removes the temporary home recursively.
            Directory.Delete(home, true);
        }

        [Fact]
        public void WorkshopSettingIsReadWithItsDefaultAndSetThroughTheSettingsEvents()
        {
            // Read with nothing set, so the default values come back.
            Assert.Equal("xmt_txt;xmt_bin;x_t;x_b", Utilities.GetStringWorkshopSetting("FileExtensions"));
            string icon = Utilities.GetStringWorkshopSetting("DocumentIconFile");
            Assert.Equal("Workshop.Net Document.ico", icon);
            // The original icon name is restored in finally so later tests still see it.
            try
            {
                Utilities.SetWorkshopSetting("DocumentIconFile", "Other Document.ico");
                Assert.Equal("Other Document.ico", Utilities.GetStringWorkshopSetting("DocumentIconFile"));
            }
            finally
            {
                Utilities.SetWorkshopSetting("DocumentIconFile", icon);
            }
        }

        [Fact]
        public void RegisterFileAssociationsEventPointsTheWorkshopExtensionsAtTheProgram()
        {
            // What Tools > Options > General > Set File Associations sends; sent on its own thread, since a failure
            // shows a modal error dialog.
            PluginEventResult[] results = null;
            // results is written on the sender thread and read only after Join returns true.
            Thread sender = new Thread(() => results = PluginManager.SendSynchronousEvent(new PluginEvent("RegisterFileAssociations")));
            // A background thread stuck behind the error dialog does not keep the test process
            // alive.
            sender.IsBackground = true;
            sender.Start();
            try
            {
                Assert.True(sender.Join(60000), "the registration failed and shows its error");
                Assert.NotEmpty(results);
                // Every handler of the event must have answered true.
                Assert.All(results, r => Assert.Equal(true, r.Result));
                using (RegistryKey extension = Registry.ClassesRoot.OpenSubKey(".x_t"))
                {
                    Assert.Equal("Workshop.Net", extension.GetValue(""));
                }
                using (RegistryKey command = Registry.ClassesRoot.OpenSubKey(@"Workshop.Net\Shell\Open\command"))
                {
                    Assert.Equal("\"" + Assembly.GetEntryAssembly().Location + "\" \"%1\"", command.GetValue(""));
                }
            }
            finally
            {
                // With false, DeleteSubKeyTree does not throw when a key is missing, so cleanup
                // also works after a partial registration.
                foreach (string key in new[] { ".xmt_txt", ".xmt_bin", ".x_t", ".x_b", "Workshop.Net" })
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(key, false);
                }
            }
        }
    }
}
