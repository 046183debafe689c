/*
 * Wraps an event argument object together with its Type, so handlers can check the type before
 * casting.
 */
using System;

namespace PelvaNex.Selralia.Framework.Plugins
{
    public struct PluginEventArgument
    {
        public Object Argument;
        public Type ArgumentType;

        public PluginEventArgument(Object arg, Type type)
        {
            this.Argument = arg;
            this.ArgumentType = type;
        }

        /// <summary>
        /// arg.GetType() throws on a null arg; use the two-argument constructor to pass null.
        /// </summary>
        public PluginEventArgument(Object arg)
        {
            this.Argument = arg;
            this.ArgumentType = arg.GetType();
        }
    }
}
