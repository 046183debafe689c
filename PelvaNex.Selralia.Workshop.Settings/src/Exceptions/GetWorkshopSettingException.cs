namespace PelvaNex.Selralia.Workshop.Settings.Exceptions
{
	using System;
	using System.Runtime.Serialization;
	using PelvaNex.Selralia.Framework.Exceptions;

    /// <summary>
    /// This is a Get Workshop Setting exception.
    /// </summary>
    public class GetWorkshopSettingException : FrameworkException
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetWorkshopSettingException"/> class.
        /// <seealso cref="System.Exception"/>
        /// </summary>
        public GetWorkshopSettingException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetWorkshopSettingException"/> class with
        /// the specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <seealso cref="System.Exception"/>
        public GetWorkshopSettingException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetWorkshopSettingException"/> class with
        /// the specified error message and a reference to the inner exception that is the cause of
        /// this exception.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        /// <param name="innerException">
        /// The exception that is the cause of the current exception. If the <paramref
        /// name="innerException"/> parameter is not a null reference, the current exception is
        /// raised in a catch block that handles the inner exception.
        /// </param>
        /// <seealso cref="System.Exception"/>
        public GetWorkshopSettingException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetWorkshopSettingException"/> class with
        /// the specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="detail">The detailed message that describes the error.</param>
        /// <seealso cref="System.Exception"/>
        public GetWorkshopSettingException(string message, string detail) : base(message, detail) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetWorkshopSettingException"/> class with
        /// the specified error message and a reference to the inner exception that is the cause of
        /// this exception.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        /// <param name="detail">The detailed message that describes the error.</param>
        /// <param name="innerException">
        /// The exception that is the cause of the current exception. If the <paramref
        /// name="innerException"/> parameter is not a null reference, the current exception is
        /// raised in a catch block that handles the inner exception.
        /// </param>
        /// <seealso cref="System.Exception"/>
        public GetWorkshopSettingException(string message, string detail, Exception innerException) : base(message, detail, innerException) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetWorkshopSettingException"/> class with
        /// serialised data.
        /// </summary>
        /// <param name="info">
        /// The <see cref="System.Runtime.Serialization.SerializationInfo"/> that holds the
        /// serialized object data about the exception being thrown.
        /// </param>
        /// <param name="context">
        /// The <see cref="System.Runtime.Serialization.StreamingContext"/> that contains contextual
        /// information about the source or destination.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// The info parameter is null.
        /// </exception>
        /// <exception cref="System.Runtime.Serialization.SerializationException">
        /// The class name is null or System.Exception.HResult is zero (0).
        /// </exception>
        /// <seealso cref="System.Exception"/>
        public GetWorkshopSettingException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion Constructors
    }
}
