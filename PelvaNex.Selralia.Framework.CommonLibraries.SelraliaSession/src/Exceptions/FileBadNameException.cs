/*
 * Distinct FrameworkException type with no members of its own; the six constructors each forward
 * their message, detail, inner exception or serialization arguments unchanged to the matching base
 * constructor.
 */
using System;
using System.Runtime.Serialization;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Exceptions
{
    public class FileBadNameException : FrameworkException
    {
        public FileBadNameException() : base()
        {
        }

        public FileBadNameException(String message)
            : base(message)
        {
        }

        public FileBadNameException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        public FileBadNameException(String message, String detail)
            : base(message, detail)
        {
        }

        public FileBadNameException(String message, String detail,
                                              Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// Passes serialized data to the base class so an instance can be restored after
        /// deserialization.
        /// </summary>
        public FileBadNameException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

    }
}
