using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.GlobalSettings.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.GlobalSettings
{
    /// <summary>
    /// 
    /// Just wrap the registry calls in case we want to extend this in the future.
    /// 
    /// </summary>

    public abstract class ApplicationSettings
    {
        /// <summary>
        /// Get array of default values for each setting
        /// 
        /// There must be a registry entry for each item returned in this
        /// array, otherwise an error will be raised.
        /// </summary>
        /// <returns>Array of default values for each setting</returns>
        public abstract SettingsPropertyCollection[] GetDefaultSettings();

        /// <summary>
        /// Return the pointer to the registry key that is used to store the settings.
        /// </summary>
        /// <returns>Pointer to registry key</returns>
        public abstract RegistryKey GetRegistryKey();

        /// <summary>
        /// Set a string setting
        /// </summary>
        /// <param name="key">Settings have a key and a value</param>
        /// <param name="value">String value</param>

        public void SetStringSetting(string key, string value)
        {
            try
            {
                SetSetting(key, value);
            }
            catch (Exception e)
            {
                throw new RegistryAccessException
                    (Properties.Resource.ApplicationSettingsAccessError,
                    string.Format(Properties.Resource.CouldNotSetRegistryValue, key, value),
                    e);
            }
        }

        /// <summary>
        /// Retrieve a string setting
        /// </summary>
        /// <param name="key">Settings have a key and a value</param>
        /// <returns>String value</returns>

        public string GetStringSetting(string key)
        {
            // Every failure in this method is wrapped twice. The inner RegistryAccessException for
            // a wrong kind is caught below and rethrown with the string-setting message.
            try
            {
                // GetSetting runs first so a missing value falls back to its default. The kind is
                // read from the registry when the value exists there, and otherwise from the type
                // of the default.
                object setting = GetSetting(key);
                RegistryValueKind vt = GetRegistryKey().GetValue(key) != null ? GetRegistryKey().GetValueKind(key)
                    : (setting is string ? RegistryValueKind.String : RegistryValueKind.Unknown);
                if (vt == RegistryValueKind.String)
                {
                    // The value is trimmed again although GetSetting already trims strings.
                    // ExpandString and MultiString values are rejected because only
                    // RegistryValueKind.String is accepted.
                    return ((string)setting).Trim();
                }
                else
                {
                    throw new RegistryAccessException("", string.Format(Properties.Resource.ValueIsNotAStringDebug, key));
                }
            }
            catch (Exception inner)
            {
                throw new RegistryAccessException
                    (Properties.Resource.ApplicationSettingsAccessError,
                    string.Format(Properties.Resource.CouldNotGetStringSettingDebug, key),
                    inner);
            }
        }

        /// <summary>
        /// Set a boolean setting
        /// </summary>
        /// <param name="key">Settings have a key and a value</param>
        /// <param name="value">Boolean value</param>

        public void SetBoolSetting(string key, bool value)
        {
            try
            {
                SetSetting(key, value);
            }
            catch (Exception e)
            {
                throw new RegistryAccessException
                    (Properties.Resource.ApplicationSettingsAccessError,
                    string.Format(Properties.Resource.CouldNotSetRegistryValue, key, value),
                    e);
            }
        }

        /// <summary>
        /// Retrieve a boolean setting
        /// </summary>
        /// <param name="key">Settings have a key and a value</param>
        /// <returns>Boolean value</returns>

        public bool GetBoolSetting(string key)
        {
            // Both DWORD and text values are accepted, so a setting created from a text default
            // still reads as a bool.
            try
            {
                object setting = GetSetting(key);
                RegistryValueKind vt = GetRegistryKey().GetValue(key) != null ? GetRegistryKey().GetValueKind(key)
                    : (setting is string ? RegistryValueKind.String : RegistryValueKind.Unknown);
                if (vt == RegistryValueKind.DWord)
                {
                    // Any non-zero DWORD counts as true. For example, 1 and 42 both give true, and
                    // 0 gives false.
                    return Convert.ToInt32(setting) != 0;
                }
                else if (vt == RegistryValueKind.String)
                {
                    // bool.Parse accepts only "True" or "False" in any letter case, with
                    // surrounding white space. Text such as "1" or "yes" throws and is rewrapped
                    // below.
                    return bool.Parse((string)setting);
                }
                else
                {
                    throw new RegistryAccessException
                        (Properties.Resource.ApplicationSettingsAccessError,
                        string.Format(Properties.Resource.ValueIsNotABooleanDebug, key));
                }
            }
            catch (Exception inner)
            {
                throw new RegistryAccessException
                    (Properties.Resource.ApplicationSettingsAccessError,
                    string.Format(Properties.Resource.CouldNotGetBooleanSettingDebug, key),
                    inner);
            }
            
        }

        /// <summary>
        /// Set a registry setting.  A key and a string is the most basic setting
        /// but an object can be stored and retrieved from the registry.
        /// </summary>
        /// <param name="key">The key for the setting</param>
        /// <param name="value">The value for the setting</param>

        public void SetSetting(string key, object value)
        {
            try
            {
                // RegistryKey.SetValue picks the kind from the runtime type. A string is stored as
                // String and an int as DWord, while a bool is stored as its text, "True" or
                // "False". That is why GetBoolSetting also reads String values.
                GetRegistryKey().SetValue(key, value);
            }
            catch (Exception e)
            {
                throw new RegistryAccessException
                    (Properties.Resource.ApplicationSettingsAccessError,
                    string.Format(Properties.Resource.CouldNotSetRegistryValue, key, value),
                    e);
            }
        }

        /// <summary>
        /// Retrieve an object setting from the registry.  If the setting is not in the
        /// registry its default value is used; a setting without a default generates an exception.
        /// </summary>
        /// <param name="key">Key which is associated with the settings.</param>
        /// <returns>Value associated with the setting.</returns>
        public object GetSetting(string key)
        {
            // The outer try only rewraps. The missing-default exception raised inside it gets
            // wrapped once more by the catch below.
            try
            {
                bool foundset = false;
                object value = null;
                // Any registry read error is treated the same as a missing value, so it falls back
                // to the default instead of failing.
                try
                {
                    value = GetRegistryKey().GetValue(key);
                    if (value != null)
                    {
                        // Clean up any strings that might be found
                        if (value.GetType() == typeof(string))
                        {
                            // Registry text may carry padding, and trimming keeps comparisons and
                            // parses stable.
                            value = ((string)value).Trim();
                        }
                        foundset = true;
                    }
                }
                catch
                {
                    foundset = false;
                }

                if (!foundset)
                {
                    // Get the default value of the setting.
                    bool retval = false;
                    // The scan does not stop at the first match. If a name appears in several
                    // collections, the last one wins.
                    foreach (SettingsPropertyCollection spc in GetDefaultSettings())
                    {
                        foreach (SettingsProperty sp in spc)
                        {
                            if (sp.Name == key)
                            {
                                retval = true;
                                value = sp.DefaultValue;
                            }
                        }
                    }
                    // A key with no registry value and no built-in default is an error, not null.
                    if (!retval)
                    {
                        throw new RegistryAccessException
                            (Properties.Resource.ApplicationSettingsAccessError,
                            string.Format(Properties.Resource.CouldNotGetDefaultValueDebug, key));
                    }

                    // The setting was not found, so fall back to the default and warn the user.
                    ExceptionManager.RaiseAndRecover(new RegistryAccessException(Properties.Resource.DefaultSettingWarning));

                }
                // This can still be null when the matching default itself is null.
                return value;
            }
            catch (Exception e)
            {
                throw new RegistryAccessException
                    (Properties.Resource.ApplicationSettingsAccessError,
                    string.Format(Properties.Resource.CouldNotGetSettingDebug, key),
                    e);
            }

        }

        /// <summary>
        /// Boolean to indicate whether the key 
        /// has been used in the registry
        /// </summary>
        /// <param name="key">Key to check</param>
        /// <returns>Has the key been used</returns>

        public bool IsSetting(string key)
        {
            try
            {
                bool result = false;
                // Names are compared with ordinal, case-sensitive equality. Registry value names
                // are case-insensitive, so "Key" and "key" would be judged different here.
                foreach (string valueName in GetRegistryKey().GetValueNames())
                {
                    if (valueName == key)
                    {
                        result = true;
                    }
                }
                return result;
            }
            catch (Exception inner)
            {
                throw new RegistryAccessException
                    (Properties.Resource.ApplicationSettingsAccessError,
                    string.Format(Properties.Resource.CouldNotDetermineIfKeyIsValidSettingDebug, key),
                    inner);
            }
        }

        /// <summary>
        /// Delete the setting from the settings
        /// database
        /// </summary>
        /// <param name="key">Key to the setting</param>

        public void DeleteSetting(string key)
        {
            try
            {
                // Passing true makes a missing value throw, and that failure surfaces as a
                // RegistryAccessException.
                GetRegistryKey().DeleteValue(key, true);
            }
            catch (Exception inner)
            {
                throw new RegistryAccessException
                    (Properties.Resource.ApplicationSettingsAccessError,
                    string.Format(Properties.Resource.CouldNotDeleteSettingDebug, key),
                    inner);
            }
        }

        /// <summary>
        /// CreateDefaultEntries
        /// 
        /// Create any default entries if they have not already been created for this application.
        /// 
        /// </summary>


        protected void CreateDefaultEntries()
        {
            try
            {
                // Existing values are left untouched, so user changes survive. Only absent names
                // are written.
                foreach (SettingsPropertyCollection spc in GetDefaultSettings())
                {
                    string name;
                    object val;
                    foreach (SettingsProperty sp in spc)
                    {
                        name = sp.Name;
                        val = sp.DefaultValue;
                        if (!IsSetting(name))
                        {
                            GetRegistryKey().SetValue(name, val);
                        }
                    }
                }
            }

            catch (Exception e)
            {
                throw new RegistryAccessException
                    (Properties.Resource.CreateDefaultSettingsError,
                    Properties.Resource.CreateDefaultSettingsErrorDebug,
                    e);
            }
        }


        /// <summary>
        /// Reset the entries in the registry to their
        /// default values.
        /// </summary>


        protected void ResetDefaultEntries()
        {
            try
            {
                // Unlike CreateDefaultEntries, this overwrites every listed value, including ones
                // the user changed.
                foreach (SettingsPropertyCollection spc in GetDefaultSettings())
                {
                    string name;
                    object val;
                    foreach (SettingsProperty sp in spc)
                    {
                        name = sp.Name;
                        val = sp.DefaultValue;
                        GetRegistryKey().SetValue(name, val);
                    }
                }
            }

            catch (Exception e)
            {
                throw new RegistryAccessException
                    (Properties.Resource.ResertDefaultSettingsError,
                    Properties.Resource.ResetDefaultSettingsErrorDebug,
                    e);
            }
        }
    }
}
