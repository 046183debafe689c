using System;

using PelvaNex.Selralia.Framework.Exceptions;

using System.Runtime.Serialization;


namespace PelvaNex.Selralia.Workshop.GUI.Exceptions {
    /// <summary>
    /// Raised when a stored setting cannot be read. It adds nothing to FrameworkException; the
    /// distinct type lets callers treat setting-read failures separately. Every constructor
    /// forwards to the base, with the detail argument holding debugging text apart from the user
    /// message. The SerializationInfo constructor must remain so the [Serializable] attribute can
    /// rebuild the exception across remoting boundaries.
    /// </summary>
    [Serializable]
    public class GetSettingException : FrameworkException {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public GetSettingException() {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message
        /// </summary>
        /// <param name="message"></param>
        public GetSettingException(String message) : base(message) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message and inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public GetSettingException(String message, Exception innerException) : base(message, innerException) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message and some additional information for debugging purposes
        /// </summary>
        /// <param name="message"></param>
        /// <param name="detail"></param>
        public GetSettingException(String message, String detail) : base(message, detail) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message, some additional information for debugging purposes, 
        /// and an inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="detail"></param>
        /// <param name="innerException"></param>
        public GetSettingException(String message, String detail, Exception innerException) : base(message, detail, innerException) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor needed for serialization when remoting
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public GetSettingException(SerializationInfo info, StreamingContext context) : base(info, context) {
            // Do Nothing
        }
        #endregion
    }
}
