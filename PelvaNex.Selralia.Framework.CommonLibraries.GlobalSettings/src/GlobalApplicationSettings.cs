using System;
using System.Reflection;
using Microsoft.Win32;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.GlobalSettings.Exceptions;

using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Cryptography;
using System.Configuration;

namespace PelvaNex.Selralia.Framework.CommonLibraries.GlobalSettings
{
    /// <summary>
    /// GlobalApplicationSettings
    /// 
    /// Provides access to an application settings that are global to the application.
    /// 
    /// </summary>
    [UnitTest]
    public class GlobalApplicationSettings : ApplicationSettings
    {
        /// <summary>
        /// Pointer to the registry to retrieve global application settings.
        /// </summary>
        static private RegistryKey m_SettingsRegistryKey = null;

        /// <summary>
        /// Keep track of the number of instances, when this goes to zero the registry
        /// key should be closed.
        /// </summary>
        static private int m_Instances = 0;

        /// <summary>
        /// Guards the instance count and the shared registry key.
        /// </summary>
        static private readonly object m_InstanceLock = new object();

        /// <summary>
        /// Constructor
        /// 
        /// - Create the global registry if it does not exist.
        /// </summary>

        public GlobalApplicationSettings() : base()
        {
            try
            {
                lock (m_InstanceLock)
                {
                    // The count goes up even when the setup below fails. The finalizer later
                    // decrements it regardless.
                    ++m_Instances;
                    // The key is static and shared by every instance, so the registry lookup and
                    // default creation happen only for the first live instance.
                    if (m_SettingsRegistryKey == null)
                    {
                        string ApplicationSettingsRegistryKey = Settings.Default.ApplicationSettingsRegistryKey;
                        // The full path of the entry executable is the value name that maps a program
                        // to its own settings area. Two copies installed in different folders
                        // therefore get separate areas.
                        string path = Assembly.GetEntryAssembly().Location;

                        // Load the registry key for the settings database for this
                        // particular application.  If this registry location does not
                        // exist then create a new entry and new registry location to
                        // store the properties for this product.

                        m_SettingsRegistryKey = Registry.CurrentUser.CreateSubKey(ApplicationSettingsRegistryKey);

                        // Search for the registry key to contain the settings for this application
                        // The name of the registry key will be an UUID presently.

                        string subKeyName = (string)m_SettingsRegistryKey.GetValue(path);

                        // If this is the first run of this executable for this user, a new ID is
                        // generated. The mapping is recorded before the subkey is created, so later
                        // runs reuse the same area.
                        if (subKeyName == null)
                        {
                            // We need to create an UUID and a subkey to the application settings
                            // database.  This will be the default settings for the application.

                            subKeyName = UniqueID.GenerateSHA256GUID();
                            m_SettingsRegistryKey.SetValue(path, subKeyName);
                            // The parent key is replaced without being closed, so only the
                            // per-application subkey is kept in the static field.
                            m_SettingsRegistryKey = m_SettingsRegistryKey.CreateSubKey(subKeyName);
                        }
                        else
                        {
                            // Just open at the sub key of the application settings database.

                            m_SettingsRegistryKey = m_SettingsRegistryKey.CreateSubKey(subKeyName);
                        }

                        // Create the setting for this application and for this user.
                        CreateDefaultEntries();
                    }
                }
            }

            catch (Exception e)
            {
                // Construction does not throw through this path itself. It reports via
                // ExceptionManager, and if the key was not opened, later calls see a null key.
                ExceptionManager.Raise
                    (new RegistryAccessException
                        (Properties.Resource.CouldNotOpenGlobalApplicationSettings,
                        Properties.Resource.CouldNotOpenGlobalApplicationSettingsDebug,
                        e));
            }
        }
        
        /// <summary>
        /// Destructor for the setting class.  When called will reduce the
        /// number of instances, when this counter reaches zero the settings
        /// will be closed.
        /// </summary>

        ~GlobalApplicationSettings()
        {
            try
            {
                lock (m_InstanceLock)
                {
                    // The finalizer runs on the finalizer thread at an unpredictable time after the
                    // instance is unreachable. The key is closed only when the count reaches zero.
                    --m_Instances;
                    if (m_Instances == 0 && m_SettingsRegistryKey != null)
                    {
                        // The last settings was closed, close the registry setting
                        m_SettingsRegistryKey.Close();
                        // Resetting to null lets a later constructor reopen the key and recreate
                        // missing defaults.
                        m_SettingsRegistryKey = null;
                    }
                }
            }

            catch (Exception e)
            {
                ExceptionManager.Raise
                    (new RegistryAccessException
                        (Properties.Resource.CouldNotCloseGlobalApplicationSettings,
                        Properties.Resource.CouldNotCloseGlobalApplicationSettingsDebug,
                        e));
            }
        }

        /// <summary>
        /// Retrieve the pointer to the registry file for these global global application settings.
        /// </summary>
        /// <returns>Pointer to the registry key for global application settings</returns>
        
        public override RegistryKey GetRegistryKey()
        {
            try
            {
                // This returns null if construction failed or the last instance was finalized, and
                // base-class calls then fail and are wrapped.
                return m_SettingsRegistryKey;
            }
            catch (Exception e)
            {
                throw new RegistryAccessException
                    (Properties.Resource.CouldNotGetRegistryKey,
                    Properties.Resource.CouldNotGetRegistryKeyDebug,
                    e);
            }
        }

        /// <summary>
        /// Returns a set of registry value to be loaded for the application
        /// settings database.
        /// </summary>
        /// <returns>Returns the collection of setting for global and local settings.</returns>
        public override SettingsPropertyCollection[] GetDefaultSettings()
        {
            SettingsPropertyCollection[] collection = new SettingsPropertyCollection[1];
            // The defaults are exactly this library's Settings properties, so every property there
            // gets a registry entry in each application's area.
            collection[0] = Settings.Default.Properties;
            return collection;
        }
        
        /// <summary>
        /// Test method for global application settings
        /// 
        /// Stores and retrieves a test settings and deletes the settings after successful test.
        /// 
        /// </summary>
        /// <returns>Unit test result</returns>
        [UnitTest]
        static public UnitTestResult Test()
        {
            // The test writes to the real per-user registry area of the running executable. It
            // deletes the key only when the assert passes.
            GlobalApplicationSettings GA = new GlobalApplicationSettings();
            GA.SetStringSetting("UnitTestKey", "UnitTestValue");

            string v = GA.GetStringSetting("UnitTestKey");
            Assert.IsEqual<string>(v, "UnitTestValue");
            GA.DeleteSetting("UnitTestKey");
            
            return new UnitTestResult("CommonLibraries.GlobalApplicationSettings", "Test", true, "Test Passes!");
        }
    }
}
