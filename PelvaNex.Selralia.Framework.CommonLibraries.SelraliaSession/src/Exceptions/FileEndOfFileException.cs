/*
 * FrameworkException subclass that carries no extra data. Its six constructors simply forward
 * message, detail, inner exception or serialization arguments to the base constructor with the
 * same parameters.
 */
using System;
using System.Runtime.Serialization;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Exceptions
{
    public class FileEndOfFileException : FrameworkException
    {
        public FileEndOfFileException() : base()
        {
        }

        public FileEndOfFileException(String message)
            : base(message)
        {
        }

        public FileEndOfFileException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        public FileEndOfFileException(String message, String detail)
            : base(message, detail)
        {
        }

        public FileEndOfFileException(String message, String detail,
                                              Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// Supports rebuilding a serialized instance by passing the info and context through to the
        /// base class.
        /// </summary>
        public FileEndOfFileException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

    }
}
