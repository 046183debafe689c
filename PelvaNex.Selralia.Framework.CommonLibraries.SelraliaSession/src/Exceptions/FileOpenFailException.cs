/*
 * Separate exception type under FrameworkException with no fields or logic; each of its six
 * constructors forwards its arguments unchanged to the corresponding base constructor.
 */
using System;
using System.Runtime.Serialization;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Exceptions
{
    public class FileOpenFailException : FrameworkException
    {
        public FileOpenFailException() : base()
        {
        }

        public FileOpenFailException(String message)
            : base(message)
        {
        }

        public FileOpenFailException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        public FileOpenFailException(String message, String detail)
            : base(message, detail)
        {
        }

        public FileOpenFailException(String message, String detail,
                                              Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor that lets the base class restore an instance from
        /// SerializationInfo.
        /// </summary>
        public FileOpenFailException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

    }
}
