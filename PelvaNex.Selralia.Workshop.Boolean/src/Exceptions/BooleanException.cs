/*
 * Exception type for the Boolean workshop plugin. Each constructor passes its arguments unchanged
 * to the matching FrameworkException constructor, so the base class handles message, detail, inner
 * exception and serialized state.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Workshop.Boolean.Exceptions
{
    public class BooleanException : FrameworkException
    {
        public BooleanException()
        { }
        public BooleanException(string message)
            : base(message)
        { }
        public BooleanException(string message, Exception innerException)
            : base(message, innerException)
        { }
        public BooleanException(string message, string detail)
            : base(message, detail)
        { }
        public BooleanException(string message, string detail, Exception innerException)
            : base(message, detail, innerException)
        { }
        /// <summary>
        /// Deserialization constructor that rebuilds the exception from serialized data through the
        /// base class.
        /// </summary>
        public BooleanException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
