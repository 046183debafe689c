/*
 * Declares the exception type for the DirectX display code. It has no access modifier, so it is
 * internal to this assembly, and every constructor passes its arguments unchanged to the matching
 * FrameworkException constructor, serialization included.
 */
using System;
using System.Runtime.Serialization;

using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.Exceptions
{
    class DirectXDisplayException : FrameworkException
    {
        public DirectXDisplayException() { }
        public DirectXDisplayException(string message) : base(message) { }
        public DirectXDisplayException(string message, Exception innerException) : base(message, innerException) { }
        public DirectXDisplayException(string message, string detail) : base(message, detail) { }
        public DirectXDisplayException(string message, string detail, Exception innerException) : base(message, detail, innerException) { }
        public DirectXDisplayException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
