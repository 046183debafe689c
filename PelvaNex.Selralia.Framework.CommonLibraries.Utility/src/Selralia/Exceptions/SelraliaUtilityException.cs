namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.Exceptions
{
    using PelvaNex.Selralia.Framework.Exceptions;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception that will be thrown when an error occurs in a Selralia utility.
    /// </summary>
    [Serializable]
    public class SelraliaUtilityException : FrameworkException
    {
        /// <summary>
        /// Instantiates a new instance of the <see cref="SelraliaUtilityException"/> class.
        /// </summary>
        public SelraliaUtilityException()
            : base()
        {
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="SelraliaUtilityException"/> class.
        /// </summary>
        /// <param name="message">Message for the exception.</param>
        public SelraliaUtilityException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="SelraliaUtilityException"/> class.
        /// </summary>
        /// <param name="message">Message for the exception.</param>
        /// <param name="innerException">Inner exception for the exception.</param>
        public SelraliaUtilityException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="SelraliaUtilityException"/> class.
        /// </summary>
        /// <param name="message">Message for the exception.</param>
        /// <param name="detail">More detailed message for the exception.</param>
        public SelraliaUtilityException(string message, string detail)
            : base(message, detail)
        {
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="SelraliaUtilityException"/> class.
        /// </summary>
        /// <param name="message">Message for the exception.</param>
        /// <param name="detail">More detailed message for the exception.</param>
        /// <param name="innerException">Inner exception for the exception.</param>
        public SelraliaUtilityException(string message, string detail, Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="SelraliaUtilityException"/> class.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        public SelraliaUtilityException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
