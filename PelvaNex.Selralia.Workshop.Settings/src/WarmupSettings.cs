/*
 * Adds and removes a per-user registry value named "WarmupCommand" under the key path held by the
 * "WarmupRegistryKey" setting; its data is the entry assembly's file path followed by " /exit".
 * Both operations read that path through a new WorkshopSettings and wrap any failure in
 * RegisterWarmupSettingsException. Test registers the value, checks that its name is listed,
 * removes it, and then checks that it is gone.
 */
using System;
using Microsoft.Win32;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using PelvaNex.Selralia.Workshop.Settings.Exceptions;
using PelvaNex.Selralia.Workshop.Settings.Properties;

namespace PelvaNex.Selralia.Workshop.Settings
{
    /// <summary>
    /// Class for manipulating warmup settings in Windows Registry.
    /// </summary>
    [UnitTest]
    class WarmupSettings
    {
        /// <summary>
        /// Registers warmup in Windows Registry.
        /// </summary>
        public static void RegisterWarmup()
        {
            // Any failure, such as a null entry assembly or a registry access error, is rethrown
            // as RegisterWarmupSettingsException with the original exception as the inner
            // exception.
            try
            {
                WorkshopSettings workshopSettings = new WorkshopSettings();
                string workshopKey = workshopSettings.GetStringSetting("WarmupRegistryKey");
                string workshopDirectory = System.Reflection.Assembly.GetEntryAssembly().Location;
                string workshopCommandName = "WarmupCommand";
                // For an entry assembly at path P, the stored value is "P /exit".
                string workshopCommandValue = workshopDirectory + " /exit";
                // CreateSubKey opens the key, or creates it when missing, so registering works on
                // a fresh profile; SetValue overwrites any existing WarmupCommand, so repeated
                // calls leave a single entry.
                RegistryKey rkWorkshop = Registry.CurrentUser.CreateSubKey(workshopKey);
                rkWorkshop.SetValue(workshopCommandName, workshopCommandValue);
            }
            catch (Exception ex)
            {
                throw new RegisterWarmupSettingsException(Resources.CouldNotRegisterWarmupSettings, Resources.CouldNotRegisterWarmupSettingsDebug, ex);
            }
        }

        /// <summary>
        /// Removes warmup in Windows Registry.
        /// </summary>
        public static void RemoveWarmup()
        {
            try
            {
                WorkshopSettings workshopSettings = new WorkshopSettings();
                string workshopKey = workshopSettings.GetStringSetting("WarmupRegistryKey");
                // The key is opened writable because DeleteValue needs write access; OpenSubKey
                // returns null when the key is absent, and removal then does nothing.
                RegistryKey rkWorkshop = Registry.CurrentUser.OpenSubKey(workshopKey, true);
                if (rkWorkshop != null)
                {
                    // Passing false suppresses the exception for a missing value, so calling
                    // RemoveWarmup twice is harmless.
                    rkWorkshop.DeleteValue("WarmupCommand", false);
                }
            }
            catch (Exception ex)
            {
                throw new RegisterWarmupSettingsException(Resources.CouldNotDeleteWarmupSettings, Resources.CouldNotDeleteWarmupSettingsDebug, ex);
            }
        }

        /// <summary>
        /// Performs the unit tests for the WarmupSettings plugin.
        /// </summary>
        /// <returns>The test result.</returns>
        [UnitTest]
        public static UnitTestResult Test()
        {
            // Register warmup
            RegisterWarmup();

            // Check warmup registered
            WorkshopSettings workshopSettings = new WorkshopSettings();
            string workshopKey = workshopSettings.GetStringSetting("WarmupRegistryKey");
            bool found = false;
            // The key is opened read-only and used without a null check, relying on RegisterWarmup
            // having just created it.
            RegistryKey rkWorkshop = Registry.CurrentUser.OpenSubKey(workshopKey);
            string[] names = rkWorkshop.GetValueNames();
            string workshopCommandName = "WarmupCommand";
            for (int i = 0; i < names.Length; i++)
            {
                if (names[i] == workshopCommandName)
                {
                    found = true;
                }
            }
            Assert.IsEqual(found, true);
            
            // Remove registry
            RemoveWarmup();

            // Check warmup unregisteres
            rkWorkshop = Registry.CurrentUser.OpenSubKey(workshopKey);
            // If the whole key is absent there is no value left to find, so the removal check is
            // skipped.
            if (rkWorkshop != null)
            {
                names = rkWorkshop.GetValueNames();
                workshopCommandName = "WarmupCommand";
                found = false;
                for (int i = 0; i < names.Length; i++)
                {
                    if (names[i] == workshopCommandName)
                    {
                        found = true;
                    }
                }
                Assert.IsEqual(found, false);
            }
            
            return new UnitTestResult("Workshop.Settings.WarmupSettings", "Test", true, "Test Passes!");
        }
    }
}
