using System;

using PelvaNex.Selralia.Framework.Exceptions;

using System.Runtime.Serialization;


namespace PelvaNex.Selralia.Workshop.GUI.Exceptions {
    /// <summary>
    /// Raised when parts cannot be deleted. It adds no state to FrameworkException; the separate
    /// type exists so this failure can be caught apart from other framework errors. The
    /// constructors only forward to the base, and the message/detail pair keeps a user-facing text
    /// apart from debug information. Keep the serialization constructor so instances survive
    /// crossing remoting or app-domain boundaries.
    /// </summary>
    [Serializable()]
    public class DeletePartsException : FrameworkException {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DeletePartsException() {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message
        /// </summary>
        /// <param name="message"></param>
        public DeletePartsException(String message) : base(message) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message and inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public DeletePartsException(String message, Exception innerException) : base(message, innerException) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message and some additional information for debugging purposes
        /// </summary>
        /// <param name="message"></param>
        /// <param name="detail"></param>
        public DeletePartsException(String message, String detail) : base(message, detail) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message, some additional information for debugging purposes, 
        /// and an inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="detail"></param>
        /// <param name="innerException"></param>
        public DeletePartsException(String message, String detail, Exception innerException) : base(message, detail, innerException) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor needed for serialization when remoting
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public DeletePartsException(SerializationInfo info, StreamingContext context) : base(info, context) {
            // Do Nothing
        }
        #endregion
    }
}
