/*
 * Connects the Workshop settings to the framework's plugin events. RegisterPlugin binds six
 * handlers: one to the standard start-of-initialisation event, and the others to string-named
 * events that callers raise to read or write a setting, register file associations, or register
 * and remove warmup. A single WorkshopSettings instance in m_settings is created lazily by
 * whichever of the initialise, get or set handlers runs first, and is then reused by the rest.
 * Handlers catch their own exceptions and report them through ExceptionManager. The bool-typed
 * handlers also turn their result to false when they fail.
 */
namespace PelvaNex.Selralia.Workshop.Settings
{
    using System;
    using PelvaNex.Selralia.Framework;
    using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
    using PelvaNex.Selralia.Framework.Exceptions;
    using PelvaNex.Selralia.Framework.Plugins;
    using PelvaNex.Selralia.Workshop.Settings.Exceptions;

    /// <summary>
    /// Registers the Workshop settings plugins
    /// </summary>
    public class PluginRegistration : IFrameworkPlugin
    {
        #region Fields

        /// <summary>
        /// The workshop settings.
        /// </summary>
        private WorkshopSettings m_settings;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initialises a new instance of the <see cref="PluginRegistration" /> class.
        /// </summary>
        public PluginRegistration() { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Registers the plugin events.
        /// </summary>
        public void RegisterPlugin()
        {
            try
            {
                // Only InitialiseWorkshop runs without being asked, on the framework's standard
                // initialisation event. The other handlers run only when their named event is
                // raised.
                PluginManager.RegisterPlugin(InitialiseWorkshop, new PluginEvent(StandardPluginEvents.StartFrameworkInitializationComponents));
                PluginManager.RegisterPlugin(GetWorkshopSetting, new PluginEvent("GetWorkshopSetting"));
                PluginManager.RegisterPlugin(SetWorkshopSetting, new PluginEvent("SetWorkshopSetting"));
                PluginManager.RegisterPlugin(RegisterFileAssociations, new PluginEvent("RegisterFileAssociations"));
                PluginManager.RegisterPlugin(RegisterWarmupSetting, new PluginEvent("RegisterWarmupSetting"));
                PluginManager.RegisterPlugin(UnregisterWarmupSetting, new PluginEvent("UnregisterWarmupSetting"));
            }
            catch (Exception excModelManager)
            {
                // Registration failures go through Raise, whereas the event handlers below use
                // RaiseAndRecover.
                ExceptionManager.Raise(new RegisterPluginException(Properties.Resources.CouldNotRegisterWorkshopSettingsPlugin, Properties.Resources.CouldNotRegisterWorkshopSettingsPluginDebug, excModelManager));
            }
        }

        /// <summary>
        /// Gets the workshop settings.
        /// </summary>
        /// <param name="arg">The event argument.</param>
        /// <returns>The event result.</returns>
        public PluginEventResult GetWorkshopSetting(PluginEventArgument? arg)
        {
            // The value stays null unless the lookup succeeds, so any failure hands the caller a
            // result holding null.
            object setting = null;
            try
            {
                // A null arg makes the Value access throw InvalidOperationException, which ends up
                // in the catch below like any other failure.
                if (arg.Value.ArgumentType == typeof(string))
                {
                    string settingname = (string)arg.Value.Argument;
                    if (m_settings == null)
                    {
                        m_settings = new WorkshopSettings();
                    }
                    setting = m_settings.GetSetting(settingname);
                }
                else
                {
                    // This exception carries only a detail text and is caught straight away by the
                    // catch below, where it becomes the inner exception of the reported one.
                    throw new GetWorkshopSettingException("", Properties.Resources.SpecifiedArgumentIsNotAStringDebug);
                }
            }
            catch (Exception exc)
            {
                ExceptionManager.RaiseAndRecover(new GetWorkshopSettingException(Properties.Resources.CouldNotGetWorkshopSetting, Properties.Resources.CouldNotGetWorkshopSettingDebug, exc));
            }
            return new PluginEventResult(setting);
        }

        /// <summary>
        /// Initialises Workshop, registers file types and warmup when configured.
        /// </summary>
        /// <param name="arg">The event argument.</param>
        /// <returns>The event result.</returns>
        public PluginEventResult InitialiseWorkshop(PluginEventArgument? arg)
        {
            // The result starts as true and is set to false only by the outer catch.
            PluginEventResult result = new PluginEventResult(true, typeof(bool));
            try
            {
                if (m_settings == null)
                {
                    m_settings = new WorkshopSettings();
                }

                // Either flag starts registration. After a successful run,
                // MaintainFileAssociations is set to false so later starts skip it, while
                // ForceMaintainFileAssociations keeps registration running every time. Failures
                // are swallowed here, so the warmup step still runs and the result stays true.
                if (m_settings.GetBoolSetting("MaintainFileAssociations") || m_settings.GetBoolSetting("ForceMaintainFileAssociations"))
                {
                    try
                    {
                        FileAssociations.RegisterFileExtensions();
                        m_settings.SetBoolSetting("MaintainFileAssociations", false);
                    }
                    catch { }
                }

                // A warmup failure is also swallowed and does not change the result.
                if (m_settings.GetBoolSetting("RunWarmupApp"))
                {
                    try
                    {
                        WarmupSettings.RegisterWarmup();
                    }
                    catch { }
                }
            }
            catch (Exception exc)
            {
                ExceptionManager.Raise(new InitialiseWorkshopException(Properties.Resources.CouldNotInitialiseWorkshop, Properties.Resources.CouldNotInitialiseWorkshopDebug, exc));
                result.Result = false;
            }

            return result;
        }

        /// <summary>
        /// Registers Workshop file types on demand.
        /// </summary>
        /// <param name="arg">The event argument.</param>
        /// <returns>The event result.</returns>
        public PluginEventResult RegisterFileAssociations(PluginEventArgument? arg)
        {
            PluginEventResult result = new PluginEventResult(true, typeof(bool));
            try
            {
                FileAssociations.RegisterFileExtensions();
            }
            catch (Exception exc)
            {
                // The user-facing message is raised only when the OS major version is 6 or higher.
                // On older versions a failure shows up only as a false result.
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    ExceptionManager.RaiseAndRecover(new InitialiseWorkshopException(Properties.Resources.VistaFileTypesNeedsAdminRights, Properties.Resources.VistaFileTypesNeedsAdminRightsDebug, exc));
                }
                result.Result = false;
            }

            return result;
        }

        /// <summary>
        /// Sets a setting.
        /// </summary>
        /// <param name="arg">The event argument.</param>
        /// <returns>The event result.</returns>
        public PluginEventResult SetWorkshopSetting(PluginEventArgument? arg)
        {
            PluginEventResult result = new PluginEventResult(true, typeof(bool));

            try
            {
                // The declared ArgumentType must be exactly Pair<string, object>. A pair declared
                // with any other type arguments is rejected.
                if (arg.Value.ArgumentType == typeof(Pair<string, object>))
                {
                    Pair<string, object> keyvalue = (Pair<string, object>)arg.Value.Argument;
                    string settingname = keyvalue.First;
                    object settingvalue = keyvalue.Second;
                    if (m_settings == null)
                    {
                        m_settings = new WorkshopSettings();
                    }
                    m_settings.SetSetting(settingname, settingvalue);
                }
                else
                {
                    // The same exception type as the getter is used here, and it is caught and
                    // wrapped by the catch below.
                    throw new GetWorkshopSettingException("", Properties.Resources.SpecifiedArgumentIsNotAStringObjectPairDebug);
                }
            }
            catch (Exception exc)
            {
                ExceptionManager.RaiseAndRecover(new GetWorkshopSettingException(Properties.Resources.CouldNotSetWorkshopSetting, Properties.Resources.CouldNotSetWorkshopSettingDebug, exc));
                result.Result = false;
            }
            return result;
        }

        /// <summary>
        /// Register warmup routines.
        /// </summary>
        /// <param name="arg">
        /// The argument.
        /// </param>
        /// <returns>
        /// The event result.
        /// </returns>
        public PluginEventResult RegisterWarmupSetting(PluginEventArgument? arg)
        {
            // Any failure from WarmupSettings.RegisterWarmup is reported and recovered from, and
            // the caller sees a false result.
            PluginEventResult result = new PluginEventResult(true, typeof(bool));
            try
            {
                WarmupSettings.RegisterWarmup();
            }
            catch (Exception exc)
            {
                ExceptionManager.RaiseAndRecover(new InitialiseWorkshopException(Properties.Resources.CouldNotRegisterWarmupSettings, Properties.Resources.CouldNotRegisterWarmupSettingsDebug, exc));
                result.Result = false;
            }
            return result;
        }

        /// <summary>
        /// Unregister warmup routines.
        /// </summary>
        /// <param name="arg">
        /// The argument.
        /// </param>
        /// <returns>
        /// The event result.
        /// </returns>
        public PluginEventResult UnregisterWarmupSetting(PluginEventArgument? arg)
        {
            PluginEventResult result = new PluginEventResult(true, typeof(bool));
            try
            {
                // Removal failures are handled the same way as registration failures, with their
                // own message resources.
                WarmupSettings.RemoveWarmup();
            }
            catch (Exception exc)
            {
                ExceptionManager.RaiseAndRecover(new InitialiseWorkshopException(Properties.Resources.CouldNotDeleteWarmupSettings, Properties.Resources.CouldNotDeleteWarmupSettingsDebug, exc));
                result.Result = false;
            }
            return result;
        }

        #endregion Methods
    }
}
