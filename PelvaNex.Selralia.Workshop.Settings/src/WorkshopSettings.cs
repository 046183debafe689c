using System;
using System.Collections.Generic;
using System.Configuration;
using Microsoft.Win32;
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries.GlobalSettings;
using PelvaNex.Selralia.Framework.CommonLibraries.GlobalSettings.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.Workshop.Settings.Exceptions;
using PelvaNex.Selralia.Workshop.Settings.Properties;

namespace PelvaNex.Selralia.Workshop.Settings
{
    /// <summary>
    /// Overloaded class for manipulating Workshop Settings in the Windows Registry.
    /// See ApplicationSettings class for method descriptions.
    /// </summary>
    public class WorkshopSettings : ApplicationSettings
    {
        /// <summary>
        /// Static int for tracking number of instances.
        /// </summary>
        private static int m_Instances = 0;

        /// <summary>
        /// Guards the instance count and the shared key handle.
        /// </summary>
        private static readonly object m_InstanceLock = new object();

        /// <summary>
        /// Handle to settings registry key.
        /// </summary>
        private static RegistryKey m_SettingsRegistryKey;

        /// <summary>
        /// Constructor.
        /// </summary>
        public WorkshopSettings()
        {
            // Errors are reported through ExceptionManager, not thrown, so construction can finish
            // with no usable key.
            try
            {
                string workshopKey = Settings.Default.ApplicationSettingsRegistryKey;

                // The count rises even when opening the key fails, so the finalizer's decrement
                // stays balanced.
                lock (m_InstanceLock)
                {
                    m_Instances++;
                    // All instances share one static key handle. Defaults are created only when the
                    // first instance opens it, or when a new one is made after the last was finalized.
                    if (m_SettingsRegistryKey == null)
                    {
                        m_SettingsRegistryKey = Registry.CurrentUser.CreateSubKey(workshopKey);

                        base.CreateDefaultEntries();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.Raise(new RegistryAccessException(Resources.CouldNotInitialiseWorkshopSettings, Resources.CouldNotInitialiseWorkshopSettingsDebug, ex));
            }
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~WorkshopSettings()
        {
            try
            {
                // Finalizers run on the finalizer thread. The static count and handle are shared
                // with constructors running on other threads, so they are changed under a lock.
                lock (m_InstanceLock)
                {
                    m_Instances--;
                    if (m_Instances == 0)
                    {
                        if (m_SettingsRegistryKey != null)
                        {
                            m_SettingsRegistryKey.Close();
                            m_SettingsRegistryKey = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.Raise(new RegistryAccessException(Resources.CouldNotCloseWorkshopSettings, Resources.CouldNotCloseWorkshopSettingsDebug, ex));
            }
        }

        /// <summary>
        /// Gets the default settings for the plugin from the application settings.
        /// </summary>
        /// <returns>Array of string/value pairs.</returns>
        public override SettingsPropertyCollection[] GetDefaultSettings()
        {
            try
            {
                List<SettingsPropertyCollection> collections = new List<SettingsPropertyCollection>();

                // The application's own defaults always come first, ahead of any plug-in defaults.
                collections.Add(Settings.Default.Properties);

                // Each plug-in may answer the event. Only answers whose declared ResultType is
                // exactly SettingsPropertyCollection are kept, and all others are ignored.
                PluginEventResult[] plugineventResults = PluginManager.SendSynchronousEvent(new PluginEvent("GetDefaultSettings"));

                // With no plug-in answers, the array holds just the application defaults.
                if ((plugineventResults != null) && (plugineventResults.Length > 0))
                {
                    for (int i = 0; i < plugineventResults.Length; i++)
                    {
                        if (plugineventResults[i].ResultType == typeof(SettingsPropertyCollection))
                        {
                            collections.Add((SettingsPropertyCollection)plugineventResults[i].Result);
                        }
                    }
                }

                return collections.ToArray();
            }
            catch (Exception ex)
            {
                throw new RegistryAccessException(Resources.CouldNotGetDefaultSettings, Resources.CouldNotGetDefaultSettingsDebug, ex);
            }
        }

        /// <summary>
        /// Gets the handle to the application settings registry key.
        /// </summary>
        /// <returns>Registry key handle.</returns>
        public override RegistryKey GetRegistryKey()
        {
            try
            {
                // May return null if the constructor failed to open the key, or once the last
                // instance has been finalized.
                return m_SettingsRegistryKey;
            }
            catch (Exception ex)
            {
                throw new RegistryAccessException(Resources.CouldNotGetSettingsRegistryKey, Resources.CouldNotGetSettingsRegistryKeyDebug, ex);
            }
        }

        /// <summary>
        /// Performs the unit tests for the WorkshopSettings.
        /// </summary>
        /// <returns>The test result.</returns>
        [UnitTest]
        public static UnitTestResult Test()
        {
            WorkshopSettings workshopSettings = new WorkshopSettings();
            // The value is written under the shared application key and deleted again at the end,
            // so no test entry remains once the test passes.
            workshopSettings.SetStringSetting("UnitTestKey", "UnitTestValue");
            string valueOut = workshopSettings.GetStringSetting("UnitTestKey");
            Assert.IsEqual(valueOut, "UnitTestValue");
            workshopSettings.DeleteSetting("UnitTestKey");

            return new UnitTestResult("Workshop.Settings", "Test", true, "Test Passes!");
        }
    }
}
