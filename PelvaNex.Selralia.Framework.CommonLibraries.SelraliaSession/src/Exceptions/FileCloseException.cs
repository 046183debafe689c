/*
 * Subclasses FrameworkException only to give this failure its own type. All six constructors
 * forward their arguments as they are to the base constructor with the same signature.
 */
using System;
using System.Runtime.Serialization;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Exceptions
{
    public class FileCloseException : FrameworkException
    {
        public FileCloseException() : base()
        {
        }

        public FileCloseException(String message)
            : base(message)
        {
        }

        public FileCloseException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        public FileCloseException(String message, String detail)
            : base(message, detail)
        {
        }

        public FileCloseException(String message, String detail,
                                              Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// Standard deserialization constructor that delegates the info and context to
        /// FrameworkException.
        /// </summary>
        public FileCloseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

    }
}
