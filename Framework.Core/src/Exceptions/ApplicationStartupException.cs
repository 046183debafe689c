using System;
using System.Runtime.Serialization;

namespace PelvaNex.Selralia.Framework.Exceptions
{
    /// <summary>
    /// Exception that is thrown when application startup fails.
    /// </summary>
    public class ApplicationStartupException : FrameworkException
    {
        #region Constructors

        /// <summary>
        /// Initializes with none of its parameters set.
        /// </summary>
        public ApplicationStartupException() { }

        /// <summary>
        /// Initializes with message.
        /// </summary>
        /// <param name="message">Represents message of exception.</param>
        public ApplicationStartupException(string message) : base(message) { }

        /// <summary>
        /// Initializes with message and inner exception.
        /// If the inner exception parameter is not a null reference, 
        /// the current exception is raised in a catch block that handles the inner exception.
        /// </summary>
        /// <param name="message">Represents message of exception.</param>
        /// <param name="innerException">Represents inner exception(i.e. exception caused by the exception that is being thrown).</param>
        public ApplicationStartupException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Initializes with message and detailed debug information.
        /// </summary>
        /// <param name="message">Represents message of exception.</param>
        /// <param name="detail">Represents detailed debug information.</param>
        public ApplicationStartupException(string message, string detail) : base(message, detail) { }

        /// <summary>
        /// Initializes with message, detailed debug information,
        /// and inner exception.
        /// </summary>
        /// <param name="message">Represents message of exception.</param>
        /// <param name="detail">Represents detailed debug information.</param>
        /// <param name="innerException">Represents inner exception(i.e. exception caused by the exception that is being thrown).</param>
        public ApplicationStartupException(string message, string detail, Exception innerException) : base(message, detail, innerException) { }

        /// <summary>
        /// Initializes with serialized data.
        /// </summary>
        /// <param name="info">Contains all the information needed to serialize or deserialize an object</param>
        /// <param name="context">The source and destination of a given serialized stream and provides context for destination</param>
        public ApplicationStartupException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion
    }
}
