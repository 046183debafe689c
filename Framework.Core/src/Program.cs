using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.Framework.Properties;
using PelvaNex.Selralia.Framework.CommonLibraries.GlobalSettings;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;

namespace PelvaNex.Selralia.Framework
{
    /// <summary>
    /// This is main class of the Application.
    /// </summary>
    internal static class Program
    {
        #region Fields
        /// <summary>
        /// Indicate whether to continue or shutdown application.
        /// </summary>
        private static bool m_ShutDownApplication;
        #endregion Fields

        #region Methods
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                Thread.CurrentThread.Name = Resources.ApplicationMainThreadName;
                // Invariant culture keeps number and date parsing and formatting independent of
                // the user's regional settings.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Working folder is forced to the executable's folder so relative paths used by
                // settings, plugins and the session resolve the same way whatever folder the
                // process was launched from.
                string assemblyDirectory = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
                Environment.CurrentDirectory = assemblyDirectory;

                //Read and initialize global settings
                GlobalApplicationSettings settings = new GlobalApplicationSettings();

                // Read before the plugins start, so exceptions raised during startup already use
                // the chosen message detail.
                bool detailedDebugInformation = settings.GetBoolSetting("UseDetailedDebugMessages");
                ExceptionManager.UseDetailedDebugMessages = detailedDebugInformation;

                //initialize the plugin architecture
                new PluginManager(false);

                //set the application exit event
                PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(ExitApplicationHandler), new PluginEvent(StandardPluginEvents.ExitApplication));

                //instatiate the selralia session so that its ready to go pretty much from the start.
                SelraliaSession ps = new SelraliaSession();

                //dispatch the StartFrameworkInitializationComponents event
                //we wish this event to be dispatched synchronously with the main thread. This
                //ensures that resources such as the Selralia Session are initialized and configured
                //before proceeding
                PluginManager.SendSynchronousEvent(new PluginEvent (StandardPluginEvents.StartFrameworkInitializationComponents));

                // Each parsed argument is sent as its own synchronous event, in order, before
                // StopFrameworkInitializationComponents, so plugins see every argument while
                // initialization is still open.
                CommandLineArgumentParser cmdParser = new CommandLineArgumentParser(args);
                for (int i = 0; i < cmdParser.Count; i++)
                {
                    PluginEventArgument eventArg = new PluginEventArgument(cmdParser[i], typeof(CommandLineArgumentStruct));
                    PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.ApplicationCommandLineArgumentProcessing, eventArg));
                }

                //dispatch the StopFrameworkInitializationComponents event
                PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.StopFrameworkInitializationComponents));

                //Dispatch the startup event.
                //We wish this event to be dispatched asynchronously, allowing the main thread to
                //continue while another thread is started so that we can handle other
                //processing.
                PluginManager.SendAsynchronousEvent(new PluginEvent(StandardPluginEvents.ApplicationStartup));

                // The main thread only polls this flag once per second and pumps no messages;
                // ExitApplicationHandler sets it, so shutdown can lag by up to a second after the
                // exit event.
                while (!m_ShutDownApplication)
                {
                    //looping forever -- we want to handle events.
                    Thread.Sleep(1000);
                }
                // Keeps the session instance reachable for the whole wait, so its finalizer cannot
                // drop the session count to zero and make the next instance restart the kernel.
                GC.KeepAlive(ps);
            }
            catch (Exception ex)
            {
                // Any failure during startup or in the wait loop is wrapped and reported here;
                // Main then returns and the process ends.
                ExceptionManager.Raise(new ApplicationStartupException(Resources.ApplicationStartUpFails,
                                                                       Resources.ApplicationStartUpFailsDebug,
                                                                       ex));
            }
        }
        #endregion Methods

        #region Event

        #region Event Handlers
        /// <summary>
        /// This function handles the exit application event
        /// </summary>
        /// <param name="arg">The eventargument -- this will be null</param>
        /// <returns></returns>
        public static PluginEventResult ExitApplicationHandler(PluginEventArgument? arg)
        {
            try
            {
                //close the session
                if (SelraliaSession.IsSessionStarted)
                {
                    // Constructed only to reach the already started session, which Stop then
                    // closes; guarded by IsSessionStarted so an unstarted session is never
                    // stopped.
                    SelraliaSession selraliaSession = new SelraliaSession();//gets the current session

                    //Stop the session only if it is started.
                    selraliaSession.Stop();
                }

                // Set after the session is stopped, so the main loop cannot end while the session
                // is still open; if Stop throws, the flag stays false and the loop keeps running.
                m_ShutDownApplication = true;

                // Called after the flag is set; the value returned below is reached only if this
                // call returns.
                ExceptionManager.Exit(true, 0);

                return new PluginEventResult(null, null);
            }
            catch (Exception ex)
            {
                // Wraps the failure with exit-specific messages and rethrows to the plugin
                // dispatcher that sent the event.
                throw new ApplicationExitException (Resources.ApplicationExitFails, Resources.ApplicationExitFailsDebug, ex);
            }
        }
        #endregion Event Handlers

        #endregion Event
    }
}
