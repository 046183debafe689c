/*
 * Defines its own FrameworkException subclass so this failure can be caught by type. All six
 * constructors forward message, detail, inner exception or serialization arguments directly to the
 * matching base constructor.
 */
using System;
using System.Runtime.Serialization;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Exceptions
{
    public class FileWriteFailException : FrameworkException
    {
        public FileWriteFailException() : base()
        {
        }

        public FileWriteFailException(String message)
            : base(message)
        {
        }

        public FileWriteFailException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        public FileWriteFailException(String message, String detail)
            : base(message, detail)
        {
        }

        public FileWriteFailException(String message, String detail,
                                              Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// Hands the info and context to FrameworkException so a serialized instance can be
        /// reconstructed.
        /// </summary>
        public FileWriteFailException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

    }
}
