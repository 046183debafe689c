/*
 * Exception type for failures while adding a handler to, or removing one from, the shared handler
 * list in PluginManager; arguments go unchanged to FrameworkException.
 */
using System;
using System.Runtime.Serialization;

namespace PelvaNex.Selralia.Framework.Exceptions
{
    public class RegisterPluginException : FrameworkException
    {
        public RegisterPluginException()
        {
        }

        public RegisterPluginException(string message)
            : base(message)
        {
        }

        public RegisterPluginException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The register and unregister paths both use this pair, with different resource texts.
        /// </summary>
        public RegisterPluginException(string message, string detail)
            : base(message, detail)
        {
        }

        public RegisterPluginException(string message, string detail, Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor, used by .NET serialization to rebuild the exception from
        /// stored data.
        /// </summary>
        public RegisterPluginException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
