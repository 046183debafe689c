using System;

using PelvaNex.Selralia.Framework.Exceptions;

using System.Runtime.Serialization;


namespace PelvaNex.Selralia.Workshop.GUI.Exceptions {
    /// <summary>
    /// Raised when a drag-and-drop operation in the viewer fails. It adds no state to
    /// FrameworkException; the type alone lets callers single out drag-drop failures. The
    /// constructors pass message, debug detail and inner exception straight to the base. The
    /// serialization constructor is required by [Serializable] so the exception can be rebuilt
    /// after crossing a remoting boundary.
    /// </summary>
    [Serializable()]
    public class DragDropException : FrameworkException {
        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DragDropException() {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message
        /// </summary>
        /// <param name="message"></param>
        public DragDropException(String message) : base(message) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message and inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public DragDropException(String message, Exception innerException) : base(message, innerException) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message and some additional information for debugging purposes
        /// </summary>
        /// <param name="message"></param>
        /// <param name="detail"></param>
        public DragDropException(String message, String detail) : base(message, detail) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor that takes in a message, some additional information for debugging purposes, 
        /// and an inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="detail"></param>
        /// <param name="innerException"></param>
        public DragDropException(String message, String detail, Exception innerException) : base(message, detail, innerException) {
            // Do Nothing
        }

        /// <summary>
        /// Constructor needed for serialization when remoting
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public DragDropException(SerializationInfo info, StreamingContext context) : base(info, context) {
            // Do Nothing
        }
        #endregion
    }
}
