/*
 * Reads and writes Workshop settings by sending synchronous "GetWorkshopSetting" and
 * "SetWorkshopSetting" plugin events through PluginManager. The typed getters share one pattern:
 * they send the key as a string argument, use only the first result, and convert it to the
 * requested type. When no handler answers they throw GetSettingException, and a result of an
 * unhandled type leaves a per-method default. The recent-files list is kept as five string
 * settings, RecentFileMRU1 to RecentFileMRU5. GetWorkshopRecentFiles turns them into name and
 * full-path pairs, and AddWorkshopRecentFile reorders those pairs and writes all five slots back
 * through SetWorkshopSetting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.Plugins;

namespace PelvaNex.Selralia.Workshop.GUI
{
    /// <summary>
    /// Contains static methods for getting and setting Workshop settings using the Plugin Framework.
    /// </summary>
    public class Utilities
    {
        /// <summary>
        /// Adds a filename to the list of workshop recent files.
        /// </summary>
        /// <param name="filename"></param>
        public static void AddWorkshopRecentFile(string filename)
        {
            // Any failure is rethrown as GetSettingException, including an invalid path rejected
            // by FileInfo or a failed settings read or write.
            try
            {
                // Holds between zero and five entries, because empty slots are skipped when the
                // list is read.
                Pair<string, string>[] recentFilesList = GetWorkshopRecentFiles();

                //Get the filename from the full path.
                FileInfo fi = new FileInfo(filename);
                // First is the bare file name and Second the absolute path. FileInfo resolves a
                // relative filename against the current directory, so the comparison below matches
                // on the resolved full path.
                Pair<string, string> selected_item = new Pair<string, string>(fi.Name, fi.FullName);

                List<Pair<string, string>> mruList = new List<Pair<string, string>>();

                //Check to see if the recent files list already contains the new filename
                bool found = false;
                int index = 0;
                // Comparison is exact, case-sensitive string equality, and the loop does not stop
                // early, so if several entries match, index ends at the last one.
                for (int i = 0; i < recentFilesList.Length; i++)
                {
                    if (recentFilesList[i].Second == selected_item.Second)
                    {
                        found = true;
                        index = i;
                    }
                }

                //If the recent file list already contains the new filename, don't add the
                //new filename again.
                if (found)
                {
                    //Move the item to the top of the MRU.
                    List<Pair<string, string>> recentFilesTemp = new List<Pair<string, string>>();
                    // Puts the matched entry first and keeps the others in their old order, e.g.
                    // [A, B, C] with B at index 1 becomes [B, A, C]. The stored pair is reused and
                    // selected_item is not added, so mruList stays empty until the copy loop
                    // below.
                    recentFilesTemp.Add(recentFilesList[index]);
                    for (int i = 0; i < recentFilesList.Length; i++)
                    {
                        if (i != index)
                        {
                            recentFilesTemp.Add(recentFilesList[i]);
                        }
                    }

                    recentFilesList = recentFilesTemp.ToArray();
                }
                else
                {
                    // A new file goes ahead of all existing entries, e.g. [A, B, C, D, E] plus F
                    // gives [F, A, B, C, D, E], and the save loop keeps only the first five, so E
                    // drops off.
                    mruList.Add(selected_item);
                }
                

                for (int i = 0; i < recentFilesList.Length; i++)
                {
                    mruList.Add(recentFilesList[i]);
                }

                //Save in options file <= 5 items.
                for (int i = 0; i < 5; i++)
                {
                    // Unused slots are overwritten with "" so that GetWorkshopRecentFiles skips
                    // them and stale paths from a longer earlier list do not survive.
                    if (mruList.Count > i)
                    {
                        // Only the full path is stored; the display name is derived again from it
                        // on read. A CreateOptionsException from SetWorkshopSetting is caught
                        // below and rewrapped.
                        SetWorkshopSetting("RecentFileMRU" + (i + 1), mruList[i].Second);
                    }
                    else
                    {
                        SetWorkshopSetting("RecentFileMRU" + (i + 1), "");
                    }
                }

            }
            catch (Exception ex)
            {
                // Write failures also surface as GetSettingException here, because the catch wraps
                // every exception type.
                throw new Exceptions.GetSettingException(Properties.Resources.CouldNotAddFileToRecentFilesList, Properties.Resources.CouldNotAddFileToRecentFilesListDebug, ex);
            }
        }

        /// <summary>
        /// Wrapper method to call the Plugin Manager an get a specified setting from the Workshop settings.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool GetBoolWorkshopSetting(string key)
        {
            try
            {
                // Convert.ToBoolean returns false for a null result, and it parses "True" or
                // "False" strings case-insensitively. Any other string throws FormatException,
                // which the catch rewraps.
                bool value = false;
                // Only the first result is used, and any further handler results are ignored.
                // Unlike the other getters, the result type is not checked before conversion.
                PluginEventResult[] results = PluginManager.SendSynchronousEvent(new PluginEvent("GetWorkshopSetting", new PluginEventArgument(key, typeof(string))));
                if (results.Length > 0)
                {
                    value = Convert.ToBoolean(results[0].Result);
                }
                else
                {
                    // This throw is inside the try, so the catch below wraps it again, and the
                    // caller receives a GetSettingException whose inner exception is this one; the
                    // same happens in every getter.
                    throw new Exceptions.GetSettingException(Properties.Resources.CouldNotGetBoolWorkshopSetting, Properties.Resources.CouldNotGetBoolWorkshopSettingDebug);
                }
                return value;
            }
            catch (Exception ex)
            {
                throw new Exceptions.GetSettingException(Properties.Resources.CouldNotGetBoolWorkshopSetting, Properties.Resources.CouldNotGetBoolWorkshopSettingDebug, ex);
            }
        }

        /// <summary>
        /// Wrapper method to call the Plugin Manager an get a specified setting from the Workshop settings.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Color GetColourWorkshopSetting(string key)
        {
            try
            {
                Color value = Color.Empty;
                PluginEventResult[] results = PluginManager.SendSynchronousEvent(new PluginEvent("GetWorkshopSetting", new PluginEventArgument(key, typeof(string))));
                if (results.Length > 0)
                {
                    // Only string results are converted, so a result of any other type returns
                    // Color.Empty.
                    if (results[0].ResultType == typeof(string))
                    {
                        var converter = TypeDescriptor.GetConverter(typeof(Color));

                        // The Color TypeConverter parses the stored text, and text it cannot parse
                        // throws, which becomes GetSettingException.
                        value = (Color)converter.ConvertFromString((string)results[0].Result);
                    }
                }
                else
                {
                    throw new Exceptions.GetSettingException(Properties.Resources.CouldNotGetColourWorkshopSetting, Properties.Resources.CouldNotGetColourWorkshopSettingDebug);
                }
                return value;
            }
            catch (Exception ex)
            {
                throw new Exceptions.GetSettingException(Properties.Resources.CouldNotGetColourWorkshopSetting, Properties.Resources.CouldNotGetColourWorkshopSettingDebug, ex);
            }
        }

        /// <summary>
        /// Wrapper method to call the Plugin Manager an get a specified setting from the Workshop settings.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static double GetDoubleWorkshopSetting(string key)
        {
            try
            {
                // Returns 0 when the result is neither a string nor a double.
                double value = 0;
                PluginEventResult[] results = PluginManager.SendSynchronousEvent(new PluginEvent("GetWorkshopSetting", new PluginEventArgument(key, typeof(string))));
                if (results.Length > 0)
                {
                    if (results[0].ResultType == typeof(string))
                    {
                        // double.Parse uses the current culture, so the stored text's decimal
                        // separator must match it, e.g. "1.5" fails or misreads under a culture
                        // that uses a comma.
                        value = double.Parse((string)results[0].Result);
                    }
                    else if (results[0].ResultType == typeof(double))
                    {
                        value = (double)results[0].Result;
                    }
                }
                else
                {
                    throw new Exceptions.GetSettingException(Properties.Resources.CouldNotGetDoubleWorkshopSetting, Properties.Resources.CouldNotGetDoubleWorkshopSettingDebug);
                }
                return value;
            }
            catch (Exception ex)
            {
                throw new Exceptions.GetSettingException(Properties.Resources.CouldNotGetDoubleWorkshopSetting, Properties.Resources.CouldNotGetDoubleWorkshopSettingDebug, ex);
            }
        }

        /// <summary>
        /// Wrapper method to call the Plugin Manager an get a specified setting from the Workshop settings.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GetIntegerWorkshopSetting(string key)
        {
            try
            {
                // Returns -1 when the result is neither a string nor an int, so callers cannot
                // tell this from a stored -1.
                int value = -1;
                PluginEventResult[] results = PluginManager.SendSynchronousEvent(new PluginEvent("GetWorkshopSetting", new PluginEventArgument(key, typeof(string))));
                if (results.Length > 0)
                {
                    if (results[0].ResultType == typeof(string))
                    {
                        // Text such as "2.5" or a value outside the Int32 range throws, and the
                        // catch rewraps it.
                        value = int.Parse((string)results[0].Result);
                    }
                    else if (results[0].ResultType == typeof(int))
                    {
                        value = (int)results[0].Result;
                    }
                }
                else
                {
                    throw new Exceptions.GetSettingException(Properties.Resources.CouldNotGetIntegerWorkshopSetting, Properties.Resources.CouldNotGetIntegerWorkshopSettingDebug);
                }
                return value;
            }
            catch (Exception ex)
            {
                throw new Exceptions.GetSettingException(Properties.Resources.CouldNotGetIntegerWorkshopSetting, Properties.Resources.CouldNotGetIntegerWorkshopSettingDebug, ex);
            }
        }

        /// <summary>
        /// Wrapper method to call the Plugin Manager an get a specified setting from the Workshop settings.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetStringWorkshopSetting(string key)
        {
            try
            {
                // Returns "" for a non-string result, which the recent-files code treats as an
                // empty slot.
                string value = "";
                PluginEventResult[] results = PluginManager.SendSynchronousEvent(new PluginEvent("GetWorkshopSetting", new PluginEventArgument(key, typeof(string))));
                if (results.Length > 0)
                {
                    if (results[0].ResultType == typeof(string))
                    {
                        value = (string)results[0].Result;
                    }
                }
                else
                {
                    throw new Exceptions.GetSettingException(Properties.Resources.CouldNotGetStringWorkshopSetting, Properties.Resources.CouldNotGetStringWorkshopSettingDebug);
                }
                return value;
            }
            catch (Exception ex)
            {
                throw new Exceptions.GetSettingException(Properties.Resources.CouldNotGetStringWorkshopSetting, Properties.Resources.CouldNotGetStringWorkshopSettingDebug, ex);
            }
        }

        /// <summary>
        /// Constructs a Pair<string, string> array from the settings stored in the Workshop settings.
        /// </summary>
        /// <returns></returns>
        public static Pair<string, string>[] GetWorkshopRecentFiles()
        {
            try
            {
                // Each read can throw, so one failing slot aborts the whole list.
                string item1 = GetStringWorkshopSetting("RecentFileMRU1");
                string item2 = GetStringWorkshopSetting("RecentFileMRU2");
                string item3 = GetStringWorkshopSetting("RecentFileMRU3");
                string item4 = GetStringWorkshopSetting("RecentFileMRU4");
                string item5 = GetStringWorkshopSetting("RecentFileMRU5");

                List<Pair<string, string>> recentFilesList = new List<Pair<string, string>>();

                FileInfo fi = null;
                // Empty slots are skipped without leaving gaps, so slots [A, "", C] yield [A, C],
                // and positions in the result need not match slot numbers.
                if (item1 != "")
                {
                    fi = new FileInfo(item1);
                    // Name is the file name with extension; FullName is the absolute path, and
                    // AddWorkshopRecentFile compares paths by it.
                    recentFilesList.Add(new Pair<string, string>(fi.Name, fi.FullName));
                }

                if (item2 != "")
                {
                    fi = new FileInfo(item2);
                    recentFilesList.Add(new Pair<string, string>(fi.Name, fi.FullName));
                }

                if (item3 != "")
                {
                    fi = new FileInfo(item3);
                    recentFilesList.Add(new Pair<string, string>(fi.Name, fi.FullName));
                }

                if (item4 != "")
                {
                    fi = new FileInfo(item4);
                    recentFilesList.Add(new Pair<string, string>(fi.Name, fi.FullName));
                }

                if (item5 != "")
                {
                    fi = new FileInfo(item5);
                    recentFilesList.Add(new Pair<string, string>(fi.Name, fi.FullName));
                }

                return recentFilesList.ToArray();
            }
            catch (Exception ex)
            {
                throw new Exceptions.GetSettingException(Properties.Resources.CouldNotGetListOfRecentlyOpenedFiles, Properties.Resources.CouldNotGetListOfRecentlyOpenedFilesDebug, ex);
            }
        }

        /// <summary>
        /// Wrapper method to call the Plugin Manager an get a specified setting from the Workshop settings.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static T GetWorkshopSetting<T>(string key)
        {            
            try
            {
                // Stays default(T) when the result is neither a string nor exactly of type T. The
                // check is exact, so an int result for T = long falls through to the default.
                T value = default(T);
                PluginEventResult[] results = PluginManager.SendSynchronousEvent(new PluginEvent("GetWorkshopSetting", new PluginEventArgument(key, typeof(string))));
                if (results.Length > 0)
                {
                    if (results[0].ResultType == typeof(string))
                    {
                        // Uses the TypeConverter registered for T. Types without string conversion
                        // throw NotSupportedException from ConvertFromString, which the catch
                        // rewraps.
                        TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));

                        value = (T)converter.ConvertFromString((string)results[0].Result);
                    }
                    else if (results[0].ResultType == typeof(T))
                    {
                        // An unboxing cast, valid because the result type was checked to be
                        // exactly T.
                        value = (T)results[0].Result;
                    }
                }
                else
                {
                    throw new Exceptions.GetSettingException(Properties.Resources.CouldNotGetGenericWorkshopSetting, Properties.Resources.CouldNotGetGenericWorkshopSettingDebug);
                }
                return value;
            }
            catch (Exception ex)
            {
                throw new Exceptions.GetSettingException(Properties.Resources.CouldNotGetGenericWorkshopSetting, Properties.Resources.CouldNotGetGenericWorkshopSettingDebug, ex);
            }
        }

        /// <summary>
        /// Wrapper method to call the Plugin Manager an set a specified setting in the Workshop settings.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetWorkshopSetting(string key, object value)
        {
            try
            {
                // Key and value travel together as one Pair argument. The event results are
                // ignored, so there is no confirmation that any handler stored the setting.
                Pair<string, object> setting = new Pair<string, object>(key, value);
                PluginManager.SendSynchronousEvent(new PluginEvent("SetWorkshopSetting", new PluginEventArgument(setting, typeof(Pair<string, object>))));
            }
            catch (Exception ex)
            {
                // Setter failures use CreateOptionsException rather than GetSettingException, so
                // callers catching only GetSettingException will not see these unless they come
                // through AddWorkshopRecentFile.
                throw new Exceptions.CreateOptionsException(Properties.Resources.CouldNotSetGenericWorkshopSetting, Properties.Resources.CouldNotSetGenericWorkshopSettingDebug, ex);
            }
        }
    }
}
