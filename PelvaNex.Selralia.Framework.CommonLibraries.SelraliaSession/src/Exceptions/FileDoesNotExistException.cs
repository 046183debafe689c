/*
 * Gives this error its own FrameworkException subclass with no added members; every one of the six
 * constructors hands its message, detail, inner exception or serialization data directly to the
 * matching base constructor.
 */
using System;
using System.Runtime.Serialization;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Exceptions
{
    public class FileDoesNotExistException : FrameworkException
    {
        public FileDoesNotExistException() : base()
        {
        }

        public FileDoesNotExistException(String message)
            : base(message)
        {
        }

        public FileDoesNotExistException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        public FileDoesNotExistException(String message, String detail)
            : base(message, detail)
        {
        }

        public FileDoesNotExistException(String message, String detail,
                                              Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// Delegates deserialization to FrameworkException so a serialized instance can be
        /// reconstructed.
        /// </summary>
        public FileDoesNotExistException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

    }
}
