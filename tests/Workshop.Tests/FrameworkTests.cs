/*
 * Tests the framework's plug-in loading and event dispatch, its global settings, and its in-code
 * test runner. TestPlugin is the plug-in the loader finds in a copy of this assembly. It answers a
 * synchronous event with a string. For an asynchronous event it hands back the name of the
 * handling thread through AppDomain data and signals a wait handle that the test left there.
 * UnitTestManager picks up InCodeTests through the UnitTest attribute. Parallel test runs are off
 * for the whole assembly because these tests change state the whole process shares: the current
 * directory, the static handler tables and the stored settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries.GlobalSettings;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing.Exceptions;
using PelvaNex.Selralia.Framework.Plugins;
using Xunit;
using Assert = Xunit.Assert;
using InCodeAssert = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing.Assert;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Workshop.Tests
{
    /// <summary>A plug-in that the PluginManager test finds in a copy of this assembly.</summary>
    public class TestPlugin : IFrameworkPlugin
    {
        public void RegisterPlugin()
        {
            PluginManager.RegisterPlugin(arg => new PluginEventResult("sync:" + (string)arg.Value.Argument), new PluginEvent("WorkshopTestSync"));
            PluginManager.RegisterPlugin(arg =>
            {
                // AppDomain data is the channel back to the test because the handler runs from a
                // separately loaded copy of the assembly, which may have its own static fields.
                AppDomain.CurrentDomain.SetData("WorkshopTestAsyncThread", Thread.CurrentThread.Name);
                ((ManualResetEvent)AppDomain.CurrentDomain.GetData("WorkshopTestAsyncDone")).Set();
                return new PluginEventResult(null);
            }, new PluginEvent("WorkshopTestAsync"));
        }
    }

    /// <summary>In-code tests that UnitTestManager finds: one passes, one fails.</summary>
    [UnitTest]
    public class InCodeTests
    {
        /// <summary>
        /// Meant to pass: 2 equals 2.
        /// </summary>
        [UnitTest]
        public static void Passes() { InCodeAssert.IsEqual<int>(2, 2); }

        /// <summary>
        /// Meant to fail: 2 is not 3.
        /// </summary>
        [UnitTest]
        public static void Fails() { InCodeAssert.IsEqual<int>(2, 3); }
    }

    public class FrameworkTests
    {
        [Fact]
        public void PluginManagerLoadsThePluginFolderOfTheSettingAndDispatchesEvents()
        {
            // A fresh folder name on each run, so copies left by earlier runs never clash.
            string folder = Path.Combine(Path.GetTempPath(), "WorkshopPlugins" + Guid.NewGuid().ToString("N"));
            string previous = Environment.CurrentDirectory;
            Directory.CreateDirectory(folder);
            // The plug-in folder setting is relative, so the current directory decides where the
            // loader looks.
            Environment.CurrentDirectory = folder;
            try
            {
                string pluginDirectory = new GlobalApplicationSettings().GetStringSetting("PluginDirectory");
                Directory.CreateDirectory(Path.Combine(folder, "Plugins"));
                // Copied under a new name so the loader finds TestPlugin in the folder the setting
                // points to.
                File.Copy(typeof(TestPlugin).Assembly.Location, Path.Combine(folder, "Plugins", "TestPlugin.dll"));
                Assert.True(Directory.Exists(pluginDirectory));

                new PluginManager(false);

                PluginEventResult[] results = PluginManager.SendSynchronousEvent(new PluginEvent("WorkshopTestSync", new PluginEventArgument("x")));
                // Exactly one handler answered, with its prefix added to the argument.
                Assert.Equal(new object[] { "sync:x" }, results.Select(r => r.Result).ToArray());

                ManualResetEvent done = new ManualResetEvent(false);
                AppDomain.CurrentDomain.SetData("WorkshopTestAsyncDone", done);
                PluginManager.SendAsynchronousEvent(new PluginEvent("WorkshopTestAsync"));
                // Waits at most ten seconds for the handler to signal.
                Assert.True(done.WaitOne(10000));
                // The handler ran on a thread named after its event, not on the test's own thread.
                Assert.StartsWith("WorkshopTestAsync_", (string)AppDomain.CurrentDomain.GetData("WorkshopTestAsyncThread"));
            }
            finally
            {
                // Restored in finally so a failure does not leave later tests in the temp folder.
                Environment.CurrentDirectory = previous;
            }
        }

        [Fact]
        public void GlobalSettingsWriteTheirDefaultsAndKeepSetValues()
        {
            GlobalApplicationSettings settings = new GlobalApplicationSettings();
            // Defaults written on first use: a relative plug-in folder and detailed debug messages
            // off.
            Assert.Equal(".\\Plugins\\", settings.GetStringSetting("PluginDirectory"));
            Assert.False(settings.GetBoolSetting("UseDetailedDebugMessages"));
            Assert.Contains("LicenceFileName", settings.GetRegistryKey().GetValueNames());

            settings.SetStringSetting("LicenceFileName", "other.lic");
            // A new instance reads the value that was set, so it is stored rather than kept in the
            // object; it is set back to licence.lic afterwards.
            Assert.Equal("other.lic", new GlobalApplicationSettings().GetStringSetting("LicenceFileName"));
            settings.SetStringSetting("LicenceFileName", "licence.lic");
        }

        [Fact]
        public void UnitTestManagerRunsTheInCodeTestsAndReportsEachResult()
        {
            // The results include the two tests of InCodeTests, found by their names.
            UnitTestResult[] results = UnitTestManager.RunAllTestsOnAssembly(typeof(InCodeTests).Assembly);
            Assert.True(results.Single(r => r.TestName == "Passes").Succeeded);
            Assert.False(results.Single(r => r.TestName == "Fails").Succeeded);

            // The settings assembly holds exactly one in-code test; its description is shown if it
            // fails.
            UnitTestResult settingsTest = UnitTestManager.RunAllTestsOnAssembly(typeof(GlobalApplicationSettings).Assembly).Single();
            Assert.True(settingsTest.Succeeded, settingsTest.Description);
        }

        [Fact]
        public void InCodeAssertionsCompareValuesAndKeepTheirBoundsStrict()
        {
            InCodeAssert.IsNotEqual(1, 2);
            InCodeAssert.IsItemInCollection((Array)new[] { 1, 2 }, 2);
            InCodeAssert.IsItemInCollection((System.Collections.ICollection)new[] { 1, 2 }, 2);
            Assert.Throws<AssertionException>(() => InCodeAssert.IsItemNotInCollection((Array)new[] { 1, 2 }, 2));
            Assert.Throws<AssertionException>(() => InCodeAssert.IsItemNotInCollection((System.Collections.ICollection)new[] { 1, 2 }, 2));
            // Bounds are strict: equal values fail both IsLessThan and IsGreaterThan.
            Assert.Throws<AssertionException>(() => InCodeAssert.IsLessThan(2, 2));
            Assert.Throws<AssertionException>(() => InCodeAssert.IsGreaterThan(2, 2));
        }
    }
}
