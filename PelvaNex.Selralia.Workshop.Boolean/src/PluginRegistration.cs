/*
 * Hooks the Boolean tool into the framework's plugin system by registering four handlers with
 * PluginManager. One handler adds a menu item. Its click event, linked only by the string name
 * "BooleanPluginMenuItem_Click", shows or removes a BooleanCtrl in the GUI side bar. That control
 * is created lazily and kept in m_BooleanCtrl, the one piece of state every handler checks.
 * Entity-selection and active-window events reach it only while it exists. Handlers turn any
 * exception into a false PluginEventResult, while registration failures are raised through
 * ExceptionManager.
 */
using System;

namespace PelvaNex.Selralia.Workshop.Boolean
{
    public class PluginRegistration : PelvaNex.Selralia.Framework.Plugins.IFrameworkPlugin
    {
        /// <summary>
        /// Null until the first click, and null again after the control is removed from the side
        /// bar. Handlers use null to mean the panel is not shown.
        /// </summary>
        private BooleanCtrl m_BooleanCtrl;

        public PluginRegistration()
        { }

        public void RegisterPlugin()
        {
            try
            {
                //Used to setup the main menu item in the drop down application menu
                PelvaNex.Selralia.Framework.PluginManager.RegisterPlugin(new PelvaNex.Selralia.Framework.Plugins.PluginEventHandlerDelegate(CreateMenuStripItems), new PelvaNex.Selralia.Framework.Plugins.PluginEvent(PelvaNex.Selralia.Framework.Plugins.StandardPluginEvents.GUIExtension_AddMenuExtensions));
                
                //Used to add "normal" menu items with no dropdown items.
                PelvaNex.Selralia.Framework.PluginManager.RegisterPlugin(new PelvaNex.Selralia.Framework.Plugins.PluginEventHandlerDelegate(BooleanPluginMenuItem_Click), new PelvaNex.Selralia.Framework.Plugins.PluginEvent("BooleanPluginMenuItem_Click"));

                //Event called when an entity is selected
                PelvaNex.Selralia.Framework.PluginManager.RegisterPlugin(new PelvaNex.Selralia.Framework.Plugins.PluginEventHandlerDelegate(EntitySelected), new PelvaNex.Selralia.Framework.Plugins.PluginEvent(PelvaNex.Selralia.Framework.Plugins.StandardPluginEvents.EntitySelected));

                // Registered by string name rather than through StandardPluginEvents.
                PelvaNex.Selralia.Framework.PluginManager.RegisterPlugin(new PelvaNex.Selralia.Framework.Plugins.PluginEventHandlerDelegate(ActiveWindowChanged), new PelvaNex.Selralia.Framework.Plugins.PluginEvent("ActiveWindowChanged"));
            }
            catch (Exception ex)
            {
                // Registration stops at the first call that throws, so the handlers after it stay
                // unregistered. The original exception is kept as the inner exception.
                Framework.ExceptionManager.Raise(new Framework.Exceptions.RegisterPluginException(Properties.Resources.CouldNotRegisterBooleanPlugin, Properties.Resources.CouldNotRegisterBooleanPluginDebug, ex));
            }
        }

        public Framework.Plugins.PluginEventResult CreateMenuStripItems(Framework.Plugins.PluginEventArgument? arg)
        {
            try
            {
                // The third argument matches the event name registered for
                // BooleanPluginMenuItem_Click in RegisterPlugin, so renaming either string on its
                // own breaks the link.
                Framework.CommonLibraries.Utility.Application.MenuStripItemStruct booleanMenu = new Framework.CommonLibraries.Utility.Application.MenuStripItemStruct("Boolean", "Modelling", "BooleanPluginMenuItem_Click", null, new System.Drawing.Size(152, 22), System.Windows.Forms.Keys.None);
                Framework.CommonLibraries.Utility.Collections.ItemManager<Framework.CommonLibraries.Utility.Application.MenuStripItemStruct>.AddItem(booleanMenu);

                return new Framework.Plugins.PluginEventResult(true);
            }
            catch
            {
                return new Framework.Plugins.PluginEventResult(false);
            }
        }

        public Framework.Plugins.PluginEventResult BooleanPluginMenuItem_Click(Framework.Plugins.PluginEventArgument? arg)
        {
            try
            {
                // Toggle: show the control when none exists or it is both disabled and hidden,
                // otherwise remove it. Example: first click, field null, so a control is created
                // and added; second click, it is visible, so it is removed and the field cleared;
                // third click creates a fresh control.
                if (m_BooleanCtrl == null || (!m_BooleanCtrl.Enabled && !m_BooleanCtrl.Visible))
                {
                    if (m_BooleanCtrl == null)
                    {
                        // A control that exists but is disabled and hidden is reused rather than
                        // rebuilt.
                        m_BooleanCtrl = new BooleanCtrl(this);                       
                    }

                    // Sent synchronously, so the side bar has the control before this handler
                    // returns. The pair carries the control and its "Modelling->Boolean" path.
                    PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new Framework.Plugins.PluginEvent("AddControlToGUISideBar",
                        new PelvaNex.Selralia.Framework.Plugins.PluginEventArgument(new PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections.Pair<System.Windows.Forms.Control, string>(m_BooleanCtrl, "Modelling->Boolean"))));
                }
                else
                {
                    if (m_BooleanCtrl != null)
                    {
                        PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new Framework.Plugins.PluginEvent("RemoveControlFromGUISideBar", new PelvaNex.Selralia.Framework.Plugins.PluginEventArgument(m_BooleanCtrl)));
                        // Clearing the field makes the entity and window handlers ignore events
                        // until the panel is shown again.
                        m_BooleanCtrl = null;
                    }
                }

                return new Framework.Plugins.PluginEventResult(true);
            }
            catch
            {
                return new Framework.Plugins.PluginEventResult(false);
            }
        }

        public Framework.Plugins.PluginEventResult EntitySelected(Framework.Plugins.PluginEventArgument? arg)
        {
            try
            {
                if (m_BooleanCtrl != null)
                {
                    // Only an argument whose type is exactly ENTITY_t is forwarded; any other
                    // argument is ignored and still reports success.
                    if (arg != null && (arg.Value.ArgumentType == typeof(PelvaNex.Selralia.PK_.Unsafe.ENTITY_t)))
                    {
                        PelvaNex.Selralia.PK_.Unsafe.ENTITY_t entity = (PelvaNex.Selralia.PK_.Unsafe.ENTITY_t)arg.Value.Argument;
                        m_BooleanCtrl.SelectedEntity(entity);
                    }
                }

                return new Framework.Plugins.PluginEventResult(true);
            }
            catch
            {
                return new Framework.Plugins.PluginEventResult(false);
            }
        }

        public Framework.Plugins.PluginEventResult ActiveWindowChanged(Framework.Plugins.PluginEventArgument? arg)
        {
            try
            {
                // The argument is only checked for null; its value is never passed on, and every
                // change refreshes the body lists.
                if (arg != null && arg.Value.Argument != null && m_BooleanCtrl != null)
                {
                    m_BooleanCtrl.UpdateBodyLists();
                }

                return new Framework.Plugins.PluginEventResult(true);
            }
            catch
            {
                return new Framework.Plugins.PluginEventResult(false);
            }
        }
        public BooleanCtrl GetBooleanControlObject()
        {
            return m_BooleanCtrl;
        }


        /// <summary>
        /// Setting the field directly skips the side-bar add and remove events; setting it to null
        /// makes the handlers treat the panel as not shown.
        /// </summary>
        public void SetBooleanControlObject(BooleanCtrl inputCtrl)
        {
            this.m_BooleanCtrl = inputCtrl;
        }


    }
}
