/*
 * Exception type derived from FrameworkException that adds no members of its own. Each of its six
 * constructors passes its message, detail, inner exception or serialization data straight to the
 * matching base constructor, so callers can catch this case by type.
 */
using System;
using System.Runtime.Serialization;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Exceptions
{
    public class DeltaFrustrumNotRegisteredException : FrameworkException
    {
        public DeltaFrustrumNotRegisteredException() : base()
        {
        }

        public DeltaFrustrumNotRegisteredException(String message)
            : base(message)
        {
        }

        public DeltaFrustrumNotRegisteredException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        public DeltaFrustrumNotRegisteredException(String message, String detail)
            : base(message, detail)
        {
        }

        public DeltaFrustrumNotRegisteredException(String message, String detail,
                                              Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// Follows the standard serialization constructor pattern so a serialized instance can be
        /// rebuilt.
        /// </summary>
        public DeltaFrustrumNotRegisteredException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

    }
}
