/*
 * Exception type for failures while dispatching a plug-in event; the synchronous path throws it,
 * and the asynchronous paths hand it to ExceptionManager.Raise.
 */
using System;
using System.Runtime.Serialization;

namespace PelvaNex.Selralia.Framework.Exceptions
{
    public class SendEventException : FrameworkException
    {
        public SendEventException()
        {
        }

        public SendEventException(string message)
            : base(message)
        {
        }

        public SendEventException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// PluginManager appends the event name, or the worker thread name, to the detail text.
        /// </summary>
        public SendEventException(string message, string detail)
            : base(message, detail)
        {
        }

        public SendEventException(string message, string detail, Exception innerException)
            : base(message, detail, innerException)
        {
        }

        public SendEventException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
