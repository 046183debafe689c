/*
 * Declares the public exception type for OpenGL display failures, with the same six constructor
 * shapes as the gradient panel and DirectX exceptions. Each constructor forwards its message,
 * detail, inner exception or serialization data unchanged to FrameworkException.
 */
using System;
using System.Runtime.Serialization;

using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.Exceptions
{
    public class OpenGLDisplayException : FrameworkException
    {
        public OpenGLDisplayException() { }
        public OpenGLDisplayException(string message) : base(message) { }
        public OpenGLDisplayException(string message, Exception innerException) : base(message, innerException) { }
        public OpenGLDisplayException(string message, string detail) : base(message, detail) { }
        public OpenGLDisplayException(string message, string detail, Exception innerException) : base(message, detail, innerException) { }
        public OpenGLDisplayException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
