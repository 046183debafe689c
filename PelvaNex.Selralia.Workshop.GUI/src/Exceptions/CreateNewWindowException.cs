using System;

using PelvaNex.Selralia.Framework.Exceptions;

using System.Runtime.Serialization;


namespace PelvaNex.Selralia.Workshop.GUI.Exceptions {
    /// <summary>
    /// Raised when a new viewer window cannot be created. Like the other viewer errors, it adds
    /// nothing to FrameworkException beyond a distinct type, so callers can catch this failure on
    /// its own. The detail string in the two- and three-argument constructors is the extra
    /// debugging text passed on to the base class. The SerializationInfo constructor must stay for
    /// the [Serializable] attribute to work across remoting boundaries.
    /// </summary>
    [Serializable()]
    public class CreateNewWindowException : FrameworkException {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public CreateNewWindowException() {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message
        /// </summary>
        /// <param name="message"></param>
        public CreateNewWindowException(String message) : base(message) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message and inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public CreateNewWindowException(String message, Exception innerException) : base(message, innerException) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message and some additional information for debugging purposes
        /// </summary>
        /// <param name="message"></param>
        /// <param name="detail"></param>
        public CreateNewWindowException(String message, String detail) : base(message, detail) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message, some additional information for debugging purposes, 
        /// and an inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="detail"></param>
        /// <param name="innerException"></param>
        public CreateNewWindowException(String message, String detail, Exception innerException) : base(message, detail, innerException) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor needed for serialization when remoting
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public CreateNewWindowException(SerializationInfo info, StreamingContext context) : base(info, context) {
            // Do Nothing
        }
        #endregion
    }
}
