/*
 * Like GradientLabelException, this is a FrameworkException subclass with no extra members, and
 * each of its constructors only forwards its arguments to the base constructor of the same shape.
 */
using System;
using System.Runtime.Serialization;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous.Exceptions
{
    /// <summary>
    /// Exceptions for the MultiSelectTreeView controls
    /// </summary>
    public class MultiSelectTreeViewException : FrameworkException
    {
        public MultiSelectTreeViewException()
        {
        }

        public MultiSelectTreeViewException(string message)
            : base(message)
        {
        }

        public MultiSelectTreeViewException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public MultiSelectTreeViewException(string message, string detail)
            : base(message, detail)
        {
        }

        public MultiSelectTreeViewException(string message, string detail, Exception innerException)
            : base(message, detail, innerException)
        {
        }

        /// <summary>
        /// The serialization machinery calls this constructor to rebuild the exception from
        /// SerializationInfo. It passes both arguments to the base so that state held by the base
        /// is restored.
        /// </summary>
        public MultiSelectTreeViewException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }


    }
}
