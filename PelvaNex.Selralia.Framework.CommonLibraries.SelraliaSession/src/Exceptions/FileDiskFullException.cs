/*
 * Exception type that extends FrameworkException without adding state. Each of its six
 * constructors forwards message, detail, inner exception or serialization arguments unchanged to
 * the base class.
 */
using System;
using System.Runtime.Serialization;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Exceptions
{
    public class FileDiskFullException : FrameworkException
    {
        public FileDiskFullException() : base()
        {
        }

        public FileDiskFullException(String message)
            : base(message)
        {
        }

        public FileDiskFullException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        public FileDiskFullException(String message, String detail)
            : base(message, detail)
        {
        }

        public FileDiskFullException(String message, String detail,
                                              Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// Lets the runtime rebuild a serialized instance by delegating the info and context to the
        /// base constructor.
        /// </summary>
        public FileDiskFullException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

    }
}
