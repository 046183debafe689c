/*
 * Starts the framework executable that sits beside this launcher, after first demanding file,
 * environment, registry, unmanaged-code and reflection permissions. Main sets up Windows Forms
 * rendering, runs the permission check and then the launch. A security failure shows the
 * missing-permissions resource message, and any other failure shows a generic error. Command-line
 * arguments are rebuilt by the parser before being forwarded.
 */
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using PelvaNex.Selralia.Workshop.Launcher.Properties;

namespace PelvaNex.Selralia.Workshop.Launcher
{
    internal static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // The check runs before the launch, so a lack of rights ends as a
                // SecurityException and shows the specific message instead of the generic one.
                CheckPermissions();
                StartWorkshop(args);
            }
            catch (SecurityException)
            {
                MessageBox.Show(Resources.MissingPermissions, "Workshop.Net Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch
            {
                MessageBox.Show("An error has occurred while starting Workshop.Net.", "Workshop.Net Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Check that the process has been granted the required permissions.
        /// </summary>
        private static void CheckPermissions()
        {
            try
            {
                FileIOPermission filePermssion = new FileIOPermission(PermissionState.Unrestricted);
                EnvironmentPermission environmentPermission = new EnvironmentPermission(PermissionState.Unrestricted);
                RegistryPermission registryPermission = new RegistryPermission(PermissionState.Unrestricted);
                SecurityPermission securityPermission = new SecurityPermission(PermissionState.Unrestricted);
                ReflectionPermission reflectionPermission = new ReflectionPermission(PermissionState.Unrestricted);
                // Setting Flags narrows the unrestricted security permission, so only the
                // unmanaged-code right is demanded.
                securityPermission.Flags = SecurityPermissionFlag.UnmanagedCode;

                // Each Demand throws SecurityException if any caller lacks the permission, and the
                // first failure skips the remaining demands.
                filePermssion.Demand();
                environmentPermission.Demand();
                registryPermission.Demand();
                securityPermission.Demand();
                reflectionPermission.Demand();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static void StartWorkshop(string[] args)
        {
            try
            {
                // Get the install folder.
                string path = Assembly.GetExecutingAssembly().Location;
                FileInfo fileInfo = new FileInfo(path);
                // The target path comes from the launcher's own file location, not the working
                // directory, so it is found whatever folder the launcher is started from.
                string frameworkApp = Path.Combine(fileInfo.Directory.FullName, "Framework.Core.exe");

                CommandLineArgumentParser cmd = new CommandLineArgumentParser(args);
                string arguments = cmd.ToString();

                // Process.Start does not wait for the new process, so Main returns and the
                // launcher exits while the framework keeps running.
                Process.Start(frameworkApp, arguments.Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
