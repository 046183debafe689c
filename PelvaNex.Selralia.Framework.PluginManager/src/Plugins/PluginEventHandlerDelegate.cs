/*
 * Signature every plug-in handler has; the argument may be null.
 */
namespace PelvaNex.Selralia.Framework.Plugins
{
    public delegate PluginEventResult PluginEventHandlerDelegate(PluginEventArgument? arg);
}
