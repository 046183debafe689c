/*
 * Registers the body creation plugin with PluginManager by binding four handlers to named events.
 * On the menu-extension event it adds a "Body Creation" item under "Modelling". That item's event
 * name matches BodyCreationMenuItem_Click, which toggles a CreationCtrl in and out of the GUI
 * sidebar through AddControlToGUISideBar and RemoveControlFromGUISideBar. SetExistingWindow,
 * raised by the control's checkbox, writes m_ExistingWindow, and InExistingWindow reads it back.
 * RegisterPlugin has to run before any of these events can reach the handlers.
 */
#region Using Directives

using System;
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Workshop.BodyCreation.Properties;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;
using PelvaNex.Selralia.Workshop.BodyCreation.Exceptions;


#endregion
namespace PelvaNex.Selralia.Workshop.BodyCreation
{
    public class PluginRegistration : IFrameworkPlugin
    {
        #region Data

        /// <summary>
        /// The control currently placed in the sidebar. It is null when none has been added or
        /// after it has been removed.
        /// </summary>
        private CreationCtrl m_CreationCtrl;
        /// <summary>
        /// Stays false until a SetExistingWindow event carrying a Boolean arrives.
        /// </summary>
        bool m_ExistingWindow = false;

        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public PluginRegistration()
        {
        }

        #endregion

        #region IFrameworkPlugin Members

        public void RegisterPlugin()
        {
            try
            {
                // Apart from this standard event, the event names are plain strings. They must
                // match exactly the names senders use, such as "SetExistingWindow" sent by
                // CreationCtrl.
                PluginManager.RegisterPlugin(BodyCreationStripItems, new PluginEvent(StandardPluginEvents.GUIExtension_AddMenuExtensions));
                PluginManager.RegisterPlugin(BodyCreationMenuItem_Click, new PluginEvent("BodyCreationMenuItem_Click"));
                PluginManager.RegisterPlugin(SetExistingWindow, new PluginEvent("SetExistingWindow"));
                PluginManager.RegisterPlugin(InExistingWindow, new PluginEvent("InExistingWindow"));
            }
            catch (Exception exc)
            {
                // Registration failures go through Raise, not RaiseAndRecover, with both user and
                // debug messages and the original exception as inner.
                ExceptionManager.Raise(new RegisterPluginException(Resources.CouldNotRegisterBodyCreationPlugin,
                                                                    Resources.CouldNotRegisterBodyCreationPluginDebug, exc));
            }
        }


        public PluginEventResult BodyCreationStripItems(PluginEventArgument? arg)
        {
            try
            {
                // The third argument is the event name registered for BodyCreationMenuItem_Click.
                // The item is 152 by 22 with no shortcut key.
                MenuStripItemStruct item = new MenuStripItemStruct("Body Creation", "Modelling", "BodyCreationMenuItem_Click", null, new System.Drawing.Size(152, 22), System.Windows.Forms.Keys.None);
                ItemManager<MenuStripItemStruct>.AddItem(item);
                return new PluginEventResult(true);
            }
            catch
            {
                // Any failure is reported only as a false result. No exception is raised.
                return new PluginEventResult(false);
            }
        }


        public PluginEventResult BodyCreationMenuItem_Click(PluginEventArgument? arg)
        {
            try
            {
                // && binds tighter than ||, so this reads as null, or neither enabled nor visible.
                // A first click adds the control, and a click while it is shown removes it.
                if (m_CreationCtrl == null || !m_CreationCtrl.Enabled && !m_CreationCtrl.Visible)
                {
                    if (m_CreationCtrl == null)
                    {
                        m_CreationCtrl = new CreationCtrl();
                    }
                    PluginManager.SendSynchronousEvent(new PluginEvent("AddControlToGUISideBar", new PluginEventArgument(new Pair<System.Windows.Forms.Control, string>(m_CreationCtrl, "Modelling->Body Creation"))));
                }
                else
                {
                    if (m_CreationCtrl != null)
                    {
                        PluginManager.SendSynchronousEvent(new PluginEvent("RemoveControlFromGUISideBar", new PluginEventArgument(m_CreationCtrl)));
                        // Dropping the reference means the next click builds a new CreationCtrl,
                        // which starts with no creation form.
                        m_CreationCtrl = null;
                    }
                }

                return new PluginEventResult(true);
            }
            catch
            {
                return new PluginEventResult(false);
            }
        }

        public PluginEventResult SetExistingWindow(PluginEventArgument? arg)
        {
            // The result starts as false, typed Boolean. It stays false for a null argument, a
            // non-Boolean argument, or an exception.
            PluginEventResult res = new PluginEventResult(false, typeof(Boolean));

            try
            {
                if (arg != null && arg.Value.ArgumentType == typeof(Boolean))
                {
                    Boolean existingWindow = (Boolean)arg.Value.Argument;

                    m_ExistingWindow = existingWindow;

                    res.Result = true;
                }
            }
            catch (Exception exception)
            {
                ExceptionManager.RaiseAndRecover(new BodyCreationException(Properties.Resources.SetExistingWindowFailure, exception.Message));
            }

            return res;
        }

        public PluginEventResult InExistingWindow(PluginEventArgument? arg)
        {
            PluginEventResult res = new PluginEventResult(false, typeof(Boolean));

            try
            {
                // Here Result carries the flag itself, not success. For example, after the
                // checkbox has been ticked it is true.
                res.Result = m_ExistingWindow;
            }
            catch (Exception exception)
            {
                ExceptionManager.RaiseAndRecover(new BodyCreationException(Properties.Resources.CheckExistingWindowFailure, exception.Message));
            }

            return res;
        }
        #endregion
    }
}
