using System;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Workshop.BodyCreation.Exceptions
{
    /// <summary>
    /// Plugin-specific exception. Every constructor only passes its arguments through to
    /// FrameworkException, so message, detail and inner exception keep the base class meaning.
    /// </summary>
    public class BodyCreationException : FrameworkException
    {
        #region Constructors

        /// <summary>
        /// Default constructor to create a BodyCreationException.
        /// </summary>
		public BodyCreationException()
			{
			}

        /// <summary>
        /// Constructor that takes a message as a parameter to create a BodyCreationException.
        /// </summary>
        /// <param name="message">The message to be included with the exception.</param>
		public BodyCreationException(string message)
			: base(message)

			{
			}

        /// <summary>
        /// Constructor to create a BodyCreationException from the inner exception and a custom message.
        /// </summary>
        /// <param name="message">The message to be included with the exception.</param>
        /// <param name="innerException">The inner exception from which to create the exception.</param>
		public BodyCreationException(string message, Exception innerException)
			: base(message, innerException)
			{
			}

        /// <summary>
        /// Constructor to create a BodyCreationException from a custom message and custom details.
        /// </summary>
        /// <param name="message">The message to be included with the exception.</param>
        /// <param name="detail">The extended details to be included with the exception.</param>
		public BodyCreationException(string message, string detail)
			: base(message, detail)
			{
			}

        /// <summary>
        /// Constructor to create a BodyCreationException from an existing exception, a custom message and extra exception detail.
        /// </summary>
        /// <param name="message">The message to be included with the exception.</param>
        /// <param name="detail">The details to be included with the exception.</param>
        /// <param name="innerException">The inner exception from which to create the exception.</param>
		public BodyCreationException(string message, string detail, Exception innerException)
			: base(message, detail, innerException)
			{
			}
        #endregion
    }
}
