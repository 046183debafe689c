using System;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Exceptions
{
    /// <summary>
    /// Thrown when the kernel's frustrum callbacks cannot be set up or used as a whole. Like the
    /// other types in this file it adds no state of its own, so everything it carries comes from
    /// FrameworkException. The only difference between these types is the type itself, which lets
    /// callers catch each failure separately. Any new failure kind should copy the same six
    /// constructors, so that every form the base class offers stays available.
    /// </summary>
    public class FrustrumException : FrameworkException
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public FrustrumException() : base() { }

        /// <summary>
        /// constructor with a message
        /// </summary>
        /// <param name="message">exception message</param>
        public FrustrumException(string message) : base(message) { }

        /// <summary>
        /// constructor with a message and inner exception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="innerException">inner exception message</param>
        public FrustrumException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// constructor with a message and detail 
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">exception detail</param>
        public FrustrumException(string message, string detail) : base(message, detail) { }

        /// <summary>
        /// constructor with a message, detail and innerexception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">execpetion detail</param>
        /// <param name="innerException">inner exception message</param>
        public FrustrumException(string message, string detail, Exception innerException) : base(message, detail, innerException) { }

        /// <summary>
        /// constructor with serialization info and streaming context
        /// </summary>
        /// <param name="info">serialized info</param>
        /// <param name="context">streaming context</param>
        public FrustrumException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

    }

    /// <summary>
    /// Thrown when the current frustrum callbacks cannot be read back. It is a sibling of
    /// FrustrumException, not a subclass of it. A catch block written for FrustrumException will
    /// therefore not catch this type, and the same holds for every other type in this file, because
    /// none of them derives from another.
    /// </summary>
    public class GetFrustrumException : FrameworkException
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public GetFrustrumException() : base() { }

        /// <summary>
        /// constructor with a message
        /// </summary>
        /// <param name="message">exception message</param>
        public GetFrustrumException(string message) : base(message) { }

        /// <summary>
        /// constructor with a message and inner exception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="innerException">inner exception message</param>
        public GetFrustrumException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// constructor with a message and detail 
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">exception detail</param>
        public GetFrustrumException(string message, string detail) : base(message, detail) { }

        /// <summary>
        /// constructor with a message, detail and innerexception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">execpetion detail</param>
        /// <param name="innerException">inner exception message</param>
        public GetFrustrumException(string message, string detail, Exception innerException) : base(message, detail, innerException) { }

        /// <summary>
        /// constructor with serialization info and streaming context
        /// </summary>
        /// <param name="info">serialized info</param>
        /// <param name="context">streaming context</param>
        public GetFrustrumException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

    }

    /// <summary>
    /// Thrown when the graphics output callbacks, held in GOFrustrumStruct, have not been
    /// registered. Keep this separate from the general not-registered cases, so that a caller that
    /// never draws can catch it and carry on while still treating the other cases as errors.
    /// </summary>
    public class GOFrustrumNotRegisteredException : FrameworkException
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public GOFrustrumNotRegisteredException() : base() { }

        /// <summary>
        /// constructor with a message
        /// </summary>
        /// <param name="message">exception message</param>
        public GOFrustrumNotRegisteredException(string message) : base(message) { }

        /// <summary>
        /// constructor with a message and inner exception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="innerException">inner exception message</param>
        public GOFrustrumNotRegisteredException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// constructor with a message and detail 
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">exception detail</param>
        public GOFrustrumNotRegisteredException(string message, string detail) : base(message, detail) { }

        /// <summary>
        /// constructor with a message, detail and innerexception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">execpetion detail</param>
        /// <param name="innerException">inner exception message</param>
        public GOFrustrumNotRegisteredException(string message, string detail, Exception innerException) : base(message, detail, innerException) { }

        /// <summary>
        /// constructor with serialization info and streaming context
        /// </summary>
        /// <param name="info">serialized info</param>
        /// <param name="context">streaming context</param>
        public GOFrustrumNotRegisteredException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

    }

    /// <summary>
    /// Thrown when the error-handling callback has not been registered. It takes the same
    /// constructor set as the other types, so a message alone, a message with detail, or a wrapped
    /// inner exception can all be passed on without being flattened.
    /// </summary>
    public class ErrorFrustrumNotRegisteredException : FrameworkException
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public ErrorFrustrumNotRegisteredException() : base() { }

        /// <summary>
        /// constructor with a message
        /// </summary>
        /// <param name="message">exception message</param>
        public ErrorFrustrumNotRegisteredException(string message) : base(message) { }

        /// <summary>
        /// constructor with a message and inner exception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="innerException">inner exception message</param>
        public ErrorFrustrumNotRegisteredException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// constructor with a message and detail 
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">exception detail</param>
        public ErrorFrustrumNotRegisteredException(string message, string detail) : base(message, detail) { }

        /// <summary>
        /// constructor with a message, detail and innerexception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">execpetion detail</param>
        /// <param name="innerException">inner exception message</param>
        public ErrorFrustrumNotRegisteredException(string message, string detail, Exception innerException) : base(message, detail, innerException) { }

        /// <summary>
        /// constructor with serialization info and streaming context
        /// </summary>
        /// <param name="info">serialized info</param>
        /// <param name="context">streaming context</param>
        public ErrorFrustrumNotRegisteredException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

    }

    /// <summary>
    /// Thrown when the core kernel frustrum, held in FrustrumStruct, has not been registered. It
    /// derives directly from FrameworkException and not from FrustrumException, so handlers have to
    /// name this type explicitly to catch it.
    /// </summary>
    public class SelraliaFrustrumNotRegisteredException : FrameworkException
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public SelraliaFrustrumNotRegisteredException() : base() { }

        /// <summary>
        /// constructor with a message
        /// </summary>
        /// <param name="message">exception message</param>
        public SelraliaFrustrumNotRegisteredException(string message) : base(message) { }

        /// <summary>
        /// constructor with a message and inner exception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="innerException">inner exception message</param>
        public SelraliaFrustrumNotRegisteredException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// constructor with a message and detail 
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">exception detail</param>
        public SelraliaFrustrumNotRegisteredException(string message, string detail) : base(message, detail) { }

        /// <summary>
        /// constructor with a message, detail and innerexception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">execpetion detail</param>
        /// <param name="innerException">inner exception message</param>
        public SelraliaFrustrumNotRegisteredException(string message, string detail, Exception innerException) : base(message, detail, innerException) { }

        /// <summary>
        /// constructor with serialization info and streaming context
        /// </summary>
        /// <param name="info">serialized info</param>
        /// <param name="context">streaming context</param>
        public SelraliaFrustrumNotRegisteredException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

    }

    /// <summary>
    /// Thrown when the session lock cannot be taken. Because it shares no base with the session
    /// start and stop errors other than FrameworkException, a handler that catches only those
    /// errors will let a lock failure pass through.
    /// </summary>
    public class SelraliaLockException : FrameworkException
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public SelraliaLockException() : base() { }

        /// <summary>
        /// constructor with a message
        /// </summary>
        /// <param name="message">exception message</param>
        public SelraliaLockException(string message) : base(message) { }

        /// <summary>
        /// constructor with a message and inner exception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="innerException">inner exception message</param>
        public SelraliaLockException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// constructor with a message and detail 
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">exception detail</param>
        public SelraliaLockException(string message, string detail) : base(message, detail) { }

        /// <summary>
        /// constructor with a message, detail and innerexception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">execpetion detail</param>
        /// <param name="innerException">inner exception message</param>
        public SelraliaLockException(string message, string detail, Exception innerException) : base(message, detail, innerException) { }

        /// <summary>
        /// constructor with serialization info and streaming context
        /// </summary>
        /// <param name="info">serialized info</param>
        /// <param name="context">streaming context</param>
        public SelraliaLockException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

    }

    /// <summary>
    /// Thrown when the session fails to restart. It is kept apart from the not-started and
    /// not-stopped types, so a caller can tell which step of a restart failed.
    /// </summary>
    public class SelraliaSessionNotRestartedException : FrameworkException
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public SelraliaSessionNotRestartedException() : base() { }

        /// <summary>
        /// constructor with a message
        /// </summary>
        /// <param name="message">exception message</param>
        public SelraliaSessionNotRestartedException(string message) : base(message) { }

        /// <summary>
        /// constructor with a message and inner exception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="innerException">inner exception message</param>
        public SelraliaSessionNotRestartedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// constructor with a message and detail 
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">exception detail</param>
        public SelraliaSessionNotRestartedException(string message, string detail) : base(message, detail) { }

        /// <summary>
        /// constructor with a message, detail and innerexception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">execpetion detail</param>
        /// <param name="innerException">inner exception message</param>
        public SelraliaSessionNotRestartedException(string message, string detail, Exception innerException) : base(message, detail, innerException) { }

        /// <summary>
        /// constructor with serialization info and streaming context
        /// </summary>
        /// <param name="info">serialized info</param>
        /// <param name="context">streaming context</param>
        public SelraliaSessionNotRestartedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

    }

    /// <summary>
    /// Thrown when the session fails to start. The constructor that takes SerializationInfo and
    /// StreamingContext passes straight to the base class, so any extra field added to a type here
    /// would also need its own serialization handling, or it would be lost when the exception
    /// crosses a boundary.
    /// </summary>
    public class SelraliaSessionNotStartedException : FrameworkException
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public SelraliaSessionNotStartedException() : base() { }

        /// <summary>
        /// constructor with a message
        /// </summary>
        /// <param name="message">exception message</param>
        public SelraliaSessionNotStartedException(string message) : base(message) { }

        /// <summary>
        /// constructor with a message and inner exception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="innerException">inner exception message</param>
        public SelraliaSessionNotStartedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// constructor with a message and detail 
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">exception detail</param>
        public SelraliaSessionNotStartedException(string message, string detail) : base(message, detail) { }

        /// <summary>
        /// constructor with a message, detail and innerexception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">execpetion detail</param>
        /// <param name="innerException">inner exception message</param>
        public SelraliaSessionNotStartedException(string message, string detail, Exception innerException) : base(message, detail, innerException) { }

        /// <summary>
        /// constructor with serialization info and streaming context
        /// </summary>
        /// <param name="info">serialized info</param>
        /// <param name="context">streaming context</param>
        public SelraliaSessionNotStartedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

    }

    /// <summary>
    /// Thrown when the session fails to stop. The constructor forms match those of every other type
    /// in this file, so code that builds exceptions generically can treat them all alike.
    /// </summary>
    public class SelraliaSessionNotStoppedException : FrameworkException
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public SelraliaSessionNotStoppedException() : base() { }

        /// <summary>
        /// constructor with a message
        /// </summary>
        /// <param name="message">exception message</param>
        public SelraliaSessionNotStoppedException(string message) : base(message) { }

        /// <summary>
        /// constructor with a message and inner exception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="innerException">inner exception message</param>
        public SelraliaSessionNotStoppedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// constructor with a message and detail 
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">exception detail</param>
        public SelraliaSessionNotStoppedException(string message, string detail) : base(message, detail) { }

        /// <summary>
        /// constructor with a message, detail and innerexception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="detail">execpetion detail</param>
        /// <param name="innerException">inner exception message</param>
        public SelraliaSessionNotStoppedException(string message, string detail, Exception innerException) : base(message, detail, innerException) { }

        /// <summary>
        /// constructor with serialization info and streaming context
        /// </summary>
        /// <param name="info">serialized info</param>
        /// <param name="context">streaming context</param>
        public SelraliaSessionNotStoppedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

    }
}
