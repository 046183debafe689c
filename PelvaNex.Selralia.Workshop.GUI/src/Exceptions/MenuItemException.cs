using System;

using PelvaNex.Selralia.Framework.Exceptions;

using System.Runtime.Serialization;


namespace PelvaNex.Selralia.Workshop.GUI.Exceptions {
    /// <summary>
    /// Raised when a menu item action fails. It adds no state to FrameworkException; the separate
    /// type lets handlers catch menu failures on their own. The constructors only pass message,
    /// debug detail and inner exception to the base. Keep the serialization constructor, which
    /// [Serializable] needs to rebuild the exception when it crosses a remoting boundary.
    /// </summary>
    [Serializable()]
    public class MenuItemException : FrameworkException {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public MenuItemException() {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message
        /// </summary>
        /// <param name="message"></param>
        public MenuItemException(String message) : base(message) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message and inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public MenuItemException(String message, Exception innerException) : base(message, innerException) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message and some additional information for debugging purposes
        /// </summary>
        /// <param name="message"></param>
        /// <param name="detail"></param>
        public MenuItemException(String message, String detail) : base(message, detail) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message, some additional information for debugging purposes, 
        /// and an inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="detail"></param>
        /// <param name="innerException"></param>
        public MenuItemException(String message, String detail, Exception innerException) : base(message, detail, innerException) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor needed for serialization when remoting
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public MenuItemException(SerializationInfo info, StreamingContext context) : base(info, context) {
            // Do Nothing
        }
        #endregion
    }
}
