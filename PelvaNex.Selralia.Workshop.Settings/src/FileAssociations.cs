/*
 * Creates or deletes Windows file-type registrations under HKEY_CLASSES_ROOT for each extension in
 * the semicolon-separated FileExtensions setting. RegisterFileExtensions and RemoveFileExtensions
 * read that list from a new WorkshopSettings and call the private per-extension methods in list
 * order. Every extension points at one shared Workshop.Net handler key. That key's open command
 * launches the entry assembly with the file path, and its icon comes from the DocumentIconFile
 * setting. Any exception is rethrown as RegisterFileAssociationsException, so a failure on one
 * extension stops the loop and later extensions are left untouched.
 */
namespace PelvaNex.Selralia.Workshop.Settings
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Security.Permissions;
    using Microsoft.Win32;
    using PelvaNex.Selralia.Workshop.Settings.Exceptions;

    /// <summary>
    /// Associate file extensions with Workshop.
    /// </summary>
    internal class FileAssociations
    {
        #region Static methods

        /// <summary>
        /// Register file association for the specified extension.
        /// </summary>
        /// <param name="extension">The extension to register.</param>
        private static void RegisterFileExtension(string extension)
        {
            try
            {
                // A leading dot is added only when the text does not already start with one. So
                // "wsx" becomes ".wsx" and ".wsx" stays as it is, but "a.b" becomes ".a.b" because
                // its dot is at index 1.
                if (extension.IndexOf('.') != 0)
                {
                    extension = "." + extension;
                }

                // Check whether the HKCR\CLSID\{6E0D4464-E8BD-11D1-9A76-0000F8071E86} key exists.
                RegistryKey catalogueKey = null;
                // The fixed CLSID key is only opened to test whether it exists. When it is found,
                // the whole tree is deleted, and a failed delete is ignored so registration still
                // goes on.
                catalogueKey = Registry.ClassesRoot.OpenSubKey("CLSID\\{6E0D4464-E8BD-11D1-9A76-0000F8071E86}");
                if (catalogueKey != null)
                {
                    // If it does it is in the way.
                    try
                    {
                        Registry.ClassesRoot.DeleteSubKeyTree("CLSID\\{6E0D4464-E8BD-11D1-9A76-0000F8071E86}");
                    }
                    catch (Exception)
                    {
                    }
                }

                // Both keys go into one semicolon-separated path list, which asks for read and
                // write rights on the extension key and on the handler key together.
                string registryPaths = @"HKEY_CLASSES_ROOT\" + extension + ";HKEY_CLASSES_ROOT\\Workshop.Net";
                RegistryPermission rp1 = new RegistryPermission(RegistryPermissionAccess.Read, registryPaths);
                rp1.AddPathList(RegistryPermissionAccess.Write, registryPaths);
                bool hasPerm = false;
                try
                {
                    // If the permission demand throws, hasPerm stays false and the method returns
                    // without writing anything and without raising an error.
                    rp1.Demand();
                    hasPerm = true;
                }
                catch (Exception)
                {
                }

                if (hasPerm == true)
                {
                    // Delete any existing extension subkey
                    catalogueKey = Registry.ClassesRoot.OpenSubKey(extension);
                    if (catalogueKey != null)
                    {
                        // The old extension tree is deleted before it is recreated, so no values
                        // or subkeys from an earlier handler survive. The extension already
                        // carries its dot at this point.
                        RemoveFileExtension(extension);
                    }

                    // Create the key under HKEY_CLASSES_ROOT\.ext
                    catalogueKey = Registry.ClassesRoot.CreateSubKey(extension);
                    string keyValue = "Workshop.Net";
                    // The empty value name sets the key's default value, which links the extension
                    // to the handler key.
                    catalogueKey.SetValue("", keyValue);

                    // Delete any existing handler subkey
                    catalogueKey = Registry.ClassesRoot.OpenSubKey(keyValue);
                    if (catalogueKey != null)
                    {
                        try
                        {
                            // The handler tree is rebuilt from scratch each time. Since it is
                            // shared, every extension registered before this one keeps pointing at
                            // the same rebuilt key.
                            Registry.ClassesRoot.DeleteSubKeyTree(keyValue);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Create the key under HKEY_CLASSES_ROOT\Workshop.Net
                    catalogueKey = Registry.ClassesRoot.CreateSubKey(keyValue);
                    catalogueKey.SetValue("", "Workshop.Net File");
                    RegistryKey workshopkey = catalogueKey.CreateSubKey("DefaultIcon");
                    RegistryKey shellkey = catalogueKey.CreateSubKey("Shell");
                    shellkey = shellkey.CreateSubKey("Open");
                    shellkey = shellkey.CreateSubKey("command");

                    // exe path
                    string workshoppath = Assembly.GetEntryAssembly().Location;
                    // The command value is the quoted executable path followed by a quoted %1,
                    // giving "<exe>" "%1". The quotes keep paths that contain spaces in one piece.
                    shellkey.SetValue("", '"' + workshoppath + "\" \"%1\"");

                    // icon path
                    FileInfo workshopinfo = new FileInfo(workshoppath);
                    WorkshopSettings settings = new WorkshopSettings();
                    string iconFile = settings.GetStringSetting("DocumentIconFile");
                    // The icon value is the quoted full path of the icon file, taken from the
                    // executable's directory, followed by ",0" for the first icon in that file.
                    workshopkey.SetValue("", "\"" + workshopinfo.Directory.FullName + "\\" + iconFile + "\",0");
                }
            }
            catch (Exception exc)
            {
                throw new RegisterFileAssociationsException(Properties.Resources.CouldNotRegisterFileAssociations, Properties.Resources.CouldNotRegisterFileAssociationsDebug, exc);
            }
        }

        /// <summary>
        /// Register the Workshop file extensions in the registry.
        /// </summary>
        public static void RegisterFileExtensions()
        {
            try
            {
                WorkshopSettings settings = new WorkshopSettings();
                string fileExtensions = settings.GetStringSetting("FileExtensions");
                // Empty entries are dropped, so "abc;;def;" gives just "abc" and "def". An
                // exception from one extension arrives here already wrapped and is wrapped a
                // second time.
                foreach (string fileExtension in fileExtensions.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                {
                    RegisterFileExtension(fileExtension);
                }
            }
            catch (Exception exc)
            {
                throw new RegisterFileAssociationsException(Properties.Resources.CouldNotRegisterFileAssociations, Properties.Resources.CouldNotRegisterFileAssociationsDebug, exc);
            }
        }

        /// <summary>
        /// Deletes the file extension from the registry.
        /// </summary>
        /// <param name="extension">The extension to delete.</param>
        private static void RemoveFileExtension(string extension)
        {
            try
            {
                // The extension gets the same dot rule as at registration, so entries from the
                // setting with or without a dot both match the key that registration created.
                if (extension.IndexOf('.') != 0)
                {
                    extension = "." + extension;
                }

                try
                {
                    // A missing key or a failed delete is swallowed, so removing an extension that
                    // was never registered is not an error.
                    Registry.ClassesRoot.DeleteSubKeyTree(extension);
                }
                catch (Exception)
                {
                }
            }
            catch (Exception exc)
            {
                throw new RegisterFileAssociationsException(Properties.Resources.CouldNotDeleteWorkshopFileAssociations, Properties.Resources.CouldNotDeleteWorkshopFileAssociationsDebug, exc);
            }
        }

        /// <summary>
        /// Deletes all the Workshop file extensions from the registry.
        /// </summary>
        public static void RemoveFileExtensions()
        {
            try
            {
                WorkshopSettings settings = new WorkshopSettings();
                string fileExtensions = settings.GetStringSetting("FileExtensions");
                // The same split as registration, so only the extensions listed now are removed.
                // Keys for extensions dropped from the setting stay in the registry.
                foreach (string fileExtension in fileExtensions.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                {
                    RemoveFileExtension(fileExtension);
                }
            }
            catch (Exception exc)
            {
                throw new RegisterFileAssociationsException(Properties.Resources.CouldNotDeleteWorkshopFileAssociations, Properties.Resources.CouldNotDeleteWorkshopFileAssociationsDebug, exc);
            }
        }

        #endregion Static methods
    }
}
