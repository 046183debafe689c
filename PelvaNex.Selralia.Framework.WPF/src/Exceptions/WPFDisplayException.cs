namespace PelvaNex.Selralia.Framework.WPF.Exceptions
{
    using System;
    using PelvaNex.Selralia.Framework.Exceptions;
    using System.Runtime.Serialization;

    /// <summary>
    /// <para>Class:WPFDisplayException</para>
    /// <para>Description: This class extends exception class and provide exception information defined in 
    /// this class for entire software system.The Exception class is available in the WPFDisplayException.</para>
    /// </summary>
    public class WPFDisplayException : FrameworkException
    {
        /// <summary>
        /// Parameterless form, so the type can be created with no message.
        /// </summary>
        public WPFDisplayException()
        {
        }

        public WPFDisplayException(string message) : base(message)
        {
        }

        public WPFDisplayException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Use this overload to carry detail text without an inner cause. The detail is handled by
        /// FrameworkException.
        /// </summary>
        public WPFDisplayException(string message, string detail) : base(message, detail)
        {
        }

        public WPFDisplayException(string message, string detail, Exception innerException) : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor: rebuilds the exception from serialized data through the
        /// FrameworkException base. It is public here, so callers outside the serialization path
        /// can invoke it too.
        /// </summary>
        public WPFDisplayException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
