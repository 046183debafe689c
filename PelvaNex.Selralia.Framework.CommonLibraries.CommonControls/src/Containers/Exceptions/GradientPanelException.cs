/*
 * Defines the exception the gradient panel raises when setup, geometry or distance work fails.
 * Each constructor only forwards its arguments to the matching FrameworkException constructor,
 * including the serialization one used to rebuild an instance from serialized data.
 */
using System;
using System.Runtime.Serialization;

using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.Exceptions
{
    public class GradientPanelException : FrameworkException
    {
        public GradientPanelException() { }
        public GradientPanelException(string message) : base(message) { }
        public GradientPanelException(string message, Exception innerException) : base(message, innerException) { }
        public GradientPanelException(string message, string detail) : base(message, detail) { }
        public GradientPanelException(string message, string detail, Exception innerException) : base(message, detail, innerException) { }
        public GradientPanelException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
