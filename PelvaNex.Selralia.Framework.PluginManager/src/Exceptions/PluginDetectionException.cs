/*
 * Exception type for failures while locating the plug-in directory or loading plug-in assemblies;
 * every constructor with arguments passes them unchanged to FrameworkException.
 */
using System;
using System.Runtime.Serialization;

namespace PelvaNex.Selralia.Framework.Exceptions
{
    public class PluginDetectionException : FrameworkException
    {
        public PluginDetectionException()
        {
        }

        public PluginDetectionException(string message)
            : base(message)
        {
        }

        public PluginDetectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// PluginManager fills the detail with resource text followed by the offending file path.
        /// </summary>
        public PluginDetectionException(string message, string detail)
            : base(message, detail)
        {
        }

        public PluginDetectionException(string message, string detail, Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor, used by .NET serialization to rebuild the exception from
        /// stored data.
        /// </summary>
        public PluginDetectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
