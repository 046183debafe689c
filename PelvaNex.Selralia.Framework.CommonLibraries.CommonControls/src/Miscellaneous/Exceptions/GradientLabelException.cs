/*
 * Derives from FrameworkException and adds no fields or logic of its own. Every constructor hands
 * its arguments unchanged to the base constructor with the matching signature, so handling of the
 * message, detail and inner exception lives entirely in the base.
 */
using System;
using System.Runtime.Serialization;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous.Exceptions
{
    /// <summary>
    /// Exceptions for the GradientLabel controls
    /// </summary>
    public class GradientLabelException : FrameworkException
    {
        public GradientLabelException()
        {
        }

        public GradientLabelException(string message)
            : base(message)
        {
        }

        public GradientLabelException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Carries a second string alongside the message; how it is stored or shown is decided by
        /// the base class.
        /// </summary>
        public GradientLabelException(string message, string detail)
            : base(message, detail)
        {
        }

        public GradientLabelException(string message, string detail, Exception innerException)
            : base(message, detail, innerException)
        {
        }

        public GradientLabelException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }


    }
}
