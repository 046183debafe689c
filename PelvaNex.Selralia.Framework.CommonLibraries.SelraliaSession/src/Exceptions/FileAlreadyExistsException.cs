/*
 * Adds a distinct exception type under FrameworkException without any fields or logic. Every one
 * of its six constructors hands message, detail, inner exception or serialization data to the base
 * constructor of the same shape.
 */
using System;
using System.Runtime.Serialization;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Exceptions
{
    public class FileAlreadyExistsException : FrameworkException
    {
        public FileAlreadyExistsException() : base()
        {
        }

        public FileAlreadyExistsException(String message)
            : base(message)
        {
        }

        public FileAlreadyExistsException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        public FileAlreadyExistsException(String message, String detail)
            : base(message, detail)
        {
        }

        public FileAlreadyExistsException(String message, String detail,
                                              Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// The serialization constructor lets an instance be reconstructed from SerializationInfo
        /// through the base class.
        /// </summary>
        public FileAlreadyExistsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

    }
}
