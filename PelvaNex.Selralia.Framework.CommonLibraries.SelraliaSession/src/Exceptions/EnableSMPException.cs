/*
 * FrameworkException subclass with no extra state; all six constructors forward their arguments
 * unchanged to the base constructor with the same parameters, so the type alone distinguishes this
 * error.
 */
using System;
using System.Runtime.Serialization;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Exceptions
{
    public class EnableSMPException : FrameworkException
    {
        public EnableSMPException() : base()
        {
        }

        public EnableSMPException(String message)
            : base(message)
        {
        }

        public EnableSMPException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        public EnableSMPException(String message, String detail)
            : base(message, detail)
        {
        }

        public EnableSMPException(String message, String detail,
                                              Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// Rebuilds an instance from serialized data by handing the info and context to the base
        /// class.
        /// </summary>
        public EnableSMPException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

    }
}
