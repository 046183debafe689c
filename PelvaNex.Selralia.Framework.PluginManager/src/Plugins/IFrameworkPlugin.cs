/*
 * Contract that PluginManager looks for, by simple name, and calls through reflection.
 */
namespace PelvaNex.Selralia.Framework.Plugins
{
    public interface IFrameworkPlugin
    {
        void RegisterPlugin();
    }
}
