using System;
using System.Linq;
using System.Runtime.Serialization;


using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.GlobalSettings.Exceptions
{
    /// <summary>
    /// Carries a user-facing message plus an optional detail text and inner exception. All failures
    /// in this settings library are wrapped in this type so callers need only one catch.
    /// </summary>
    public class RegistryAccessException : FrameworkException
    {
        /// <summary>
        /// Default class constructor.
        /// </summary>
        public RegistryAccessException()
            : base()
        {
        }

        /// <summary>
        /// Constructor used to create an instance of the RegistryAccessException with the specified
        /// argument.
        /// </summary>
        /// <param name="message">Message describing the reason for the exception is user friendly terms.</param>
        public RegistryAccessException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor used to create an instance of the RegistryAccessException with the specified
        /// argument.
        /// </summary>
        /// <param name="message">Message describing the reason for the exception is user friendly terms.</param>
        /// <param name="innerException">Original exception which resulted in this exception.</param>
        public RegistryAccessException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        

        /// <summary>
        /// Constructor used to create an instance of the RegistryAccessException with the specified
        /// argument.
        /// </summary>
        /// <param name="message">Message describing the reason for the exception is user friendly terms.</param>
        /// <param name="detail">Detailed description of the exception.</param>
        public RegistryAccessException(string message, string detail)
            : base(message, detail)
        {
        }

        /// <summary>
        /// Constructor used to create an instance of the RegistryAccessException with the specified
        /// argument.
        /// </summary>
        /// <param name="message">Message describing the reason for the exception is user friendly terms.</param>
        /// <param name="detail">Detailed description of the exception.</param>
        /// <param name="innerException">Original exception which resulted in this exception.</param>
        public RegistryAccessException(string message, string detail, Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// Constructor used to create an instance of the RegistryAccessException from serialized data.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Context.</param>
        public RegistryAccessException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
