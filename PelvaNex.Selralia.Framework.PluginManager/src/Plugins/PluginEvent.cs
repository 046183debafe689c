/*
 * Identifies a plug-in event by its Name and carries an optional argument for the handlers.
 * Equality looks only at Name, so an event built from a StandardPluginEvents member matches one
 * built from the same text.
 */
using PelvaNex.Selralia.Framework.Plugins;

namespace PelvaNex.Selralia.Framework.Plugins
{
    public struct PluginEvent
    {
        public string Name;
        /// <summary>
        /// Null unless set by one of the two-argument constructors.
        /// </summary>
        public PluginEventArgument? Argument;

        public PluginEvent(string eventName)
        {
            this.Name = eventName;
            this.Argument = null;
        }

        /// <summary>
        /// The name is the enum member's text: StandardPluginEvents.UnitTest gives "UnitTest",
        /// which equals new PluginEvent("UnitTest").
        /// </summary>
        public PluginEvent(StandardPluginEvents standardEvent)
        {
            this.Name = standardEvent.ToString();
            this.Argument = null;
        }

        public PluginEvent(string eventName, PluginEventArgument eventArg)
        {
            this.Name = eventName;
            this.Argument = eventArg;
        }

        public PluginEvent(StandardPluginEvents standardEvent, PluginEventArgument eventArg)
        {
            this.Name = standardEvent.ToString();
            this.Argument = eventArg;
        }

        /// <summary>
        /// String == is ordinal and case-sensitive; the arguments are ignored, and two events with
        /// null names are equal.
        /// </summary>
        public static bool operator ==(PluginEvent a, PluginEvent b)
        {
            return (a.Name == b.Name);
        }

        public static bool operator !=(PluginEvent a, PluginEvent b)
        {
            return (a.Name != b.Name);
        }

        public override bool Equals(object obj)
        {
            // If parameter is not a PluginEvent return false:
            if (!(obj is PluginEvent))
            {
                return false;
            }

            // Return true if the names match:
            return this == (PluginEvent)obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Member names become event names through ToString, so renaming a member breaks matching with
    /// events built from the old text.
    /// </summary>
    public enum StandardPluginEvents
    {
        ApplicationCommandLineArgumentProcessing,
        ApplicationStartup,
        CommandLineArgument,
        CreateGUI,
        CreateMenuStripItems,
        CreateNewSelraliaWindow,
        CreateNewWindow,
        CreateOptionsControlItems,
        CreateToolStripItems,
        EntitySelected,
        EntityUnselected,
        ExitApplication,
        GUIExtension_AddMenuExtensions,
        GUIExtension_AddToolbarExtensions,
        GUIExtension_Closing,
        InitialiseApplication,
        MakeIndicatorPoints,
        PreGUICreationActions,
        SelectEntity,
        SelectEntities,
        ShowOptionsDialog,
        StartFrameworkInitializationComponents,
        StopFrameworkInitializationComponents,
        UnselectEntity,
        UnselectEntities,
        UnitTest,
        ZoomToEntity
    };
}
