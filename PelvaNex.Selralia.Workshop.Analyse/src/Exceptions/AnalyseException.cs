/*
 * An exception type for the analysis UI, derived from FrameworkException. Each constructor passes
 * its arguments unchanged to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Workshop.Analyse.Exceptions
{
    public class AnalyseException : FrameworkException
    {
        public AnalyseException()
        {
        }

        public AnalyseException(String message) : base(message)
        {
        }

        public AnalyseException(String message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Callers here pass a user message, sometimes empty, and a debug detail string, and may
        /// add the caught exception as the inner exception.
        /// </summary>
        public AnalyseException(String message, String detail) : base(message, detail)
        {
        }

        public AnalyseException(String message, String detail, Exception innerException)
            : base(message, detail, innerException)
        {
        }

        public AnalyseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
