using System;
using System.Linq;
using System.Runtime.Serialization;


using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Cryptography.Exceptions
{
    /// <summary>
    /// Carries a user-facing message plus an optional detail text and inner exception, for failures
    /// to read or install a licence file.
    /// </summary>
    public class LicenceFileException : FrameworkException
    {
        /// <summary>
        /// Default class constructor.
        /// </summary>
        public LicenceFileException()
            : base()
        {
        }

        /// <summary>
        /// Constructor used to create an instance of the LicenceFileException with the specified
        /// argument.
        /// </summary>
        /// <param name="message">Message describing the reason for the exception is user friendly terms.</param>
        public LicenceFileException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor used to create an instance of the LicenceFileException with the specified
        /// argument.
        /// </summary>
        /// <param name="message">Message describing the reason for the exception is user friendly terms.</param>
        /// <param name="innerException">Original exception which resulted in this exception.</param>
        public LicenceFileException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        

        /// <summary>
        /// Constructor used to create an instance of the LicenceFileException with the specified
        /// argument.
        /// </summary>
        /// <param name="message">Message describing the reason for the exception is user friendly terms.</param>
        /// <param name="detail">Detailed description of the exception.</param>
        public LicenceFileException(string message, string detail)
            : base(message, detail)
        {
        }

        /// <summary>
        /// Constructor used to create an instance of the LicenceFileException with the specified
        /// argument.
        /// </summary>
        /// <param name="message">Message describing the reason for the exception is user friendly terms.</param>
        /// <param name="detail">Detailed description of the exception.</param>
        /// <param name="innerException">Original exception which resulted in this exception.</param>
        public LicenceFileException(string message, string detail, Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// Constructor used to create an instance of the LicenceFileException from serialized data.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Context.</param>
        public LicenceFileException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
