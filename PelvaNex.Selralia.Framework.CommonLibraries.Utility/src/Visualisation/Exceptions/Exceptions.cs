using PelvaNex.Selralia.Framework.Exceptions;
using System;
using System.Runtime.Serialization;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Exceptions
{
  #region Facet Exceptions Class

  /// <summary>The facet exception class provides the 
  /// application with the means of throwing an 
  /// exception that is specific to this assembly.
  /// </summary>
  public class FacetException : FrameworkException
  {
    /// <overloads>
    /// Overloaded Constructors for the Facet Exception class
    /// </overloads>
    /// <summary>
    /// Constructs an instance of a Facet Exception
    /// </summary>
    public FacetException() { }
    /// <summary>
    /// Constructs an instance of a Facet Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    public FacetException(string message) : base(message) { }
    /// <summary>
    /// Constructs an instance of a Facet Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="innerException">The Exception that was thrown when the exception needed to throw the Facet Exception, was called</param>
    public FacetException(string message, Exception innerException)
      : base(message, innerException) { }
    /// <summary>
    /// Constructs an instance of a Facet Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="detail">Additional detail on why the the Facet Exception, was called.</param>
    public FacetException(string message, string detail)
      : base(message, detail) { }
    /// <summary>
    /// Constructs an instance of a Facet Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="detail">Additional detail on why the the Facet Exception, was called.</param>
    /// <param name="innerException">The Exception that was thrown when the exception needed to throw the Facet Exception, was called</param>
    public FacetException(string message, string detail, Exception innerException)
      : base(message, detail, innerException) { }
    /// <summary>
    /// Constructs an instance of a Facet Exception
    /// </summary>
    /// <param name="info">Serialization Information</param>
    /// <param name="context">Streaming Context</param>
    public FacetException(SerializationInfo info, StreamingContext context)
      : base(info, context) { }
  }

  #endregion
  #region Visualisation Collection Exceptions Class

  /// <summary>The Visualisation Collection exception class provides the 
  /// application with the means of throwing an 
  /// exception that is specific to this assembly.
  /// </summary>
  public class VisualisationCollectionException : FrameworkException
  {
    /// <overloads>
    /// Overloaded Constructors for the Visualisation Collection Exception class
    /// </overloads>
    /// <summary>
    /// Constructs an instance of a Visualisation Collection Exception
    /// </summary>
    public VisualisationCollectionException() { }
    /// <summary>
    /// Constructs an instance of a Visualisation Collection Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    public VisualisationCollectionException(string message) : base(message) { }
    /// <summary>
    /// Constructs an instance of a Visualisation Collection Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="innerException">The Exception that was thrown when the exception needed to throw the Visualisation Collection Exception, was called</param>
    public VisualisationCollectionException(string message, Exception innerException)
      : base(message, innerException) { }
    /// <summary>
    /// Constructs an instance of a Visualisation Collection Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="detail">Additional detail on why the the Visualisation Collection Exception, was called.</param>
    public VisualisationCollectionException(string message, string detail)
      : base(message, detail) { }
    /// <summary>
    /// Constructs an instance of a Visualisation Collection Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="detail">Additional detail on why the the Visualisation Collection Exception, was called.</param>
    /// <param name="innerException">The Exception that was thrown when the exception needed to throw the Visualisation Collection Exception, was called</param>
    public VisualisationCollectionException(string message, string detail, Exception innerException)
      : base(message, detail, innerException) { }
    /// <summary>
    /// Constructs an instance of a Visualisation Collection Exception
    /// </summary>
    /// <param name="info">Serialization Information</param>
    /// <param name="context">Streaming Context</param>
    public VisualisationCollectionException(SerializationInfo info, StreamingContext context)
      : base(info, context) { }
  }

  #endregion
  #region Visualisation Model Exceptions Class

  /// <summary>The Visualisation Model exception class provides the 
  /// application with the means of throwing an 
  /// exception that is specific to this assembly.
  /// </summary>
  public class VisualisationModelException : FrameworkException
  {
    /// <overloads>
    /// Overloaded Constructors for the Visualisation Model Exception class
    /// </overloads>
    /// <summary>
    /// Constructs an instance of a Visualisation Model Exception
    /// </summary>
    public VisualisationModelException() { }
    /// <summary>
    /// Constructs an instance of a Visualisation Model Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    public VisualisationModelException(string message) : base(message) { }
    /// <summary>
    /// Constructs an instance of a Visualisation Model Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="innerException">The Exception that was thrown when the exception needed to throw the Visualisation Model Exception, was called</param>
    public VisualisationModelException(string message, Exception innerException)
      : base(message, innerException) { }
    /// <summary>
    /// Constructs an instance of a Visualisation Model Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="detail">Additional detail on why the the Visualisation Model Exception, was called.</param>
    public VisualisationModelException(string message, string detail)
      : base(message, detail) { }
    /// <summary>
    /// Constructs an instance of a Visualisation Model Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="detail">Additional detail on why the the Visualisation Model Exception, was called.</param>
    /// <param name="innerException">The Exception that was thrown when the exception needed to throw the Visualisation Model Exception, was called</param>
    public VisualisationModelException(string message, string detail, Exception innerException)
      : base(message, detail, innerException) { }
    /// <summary>
    /// Constructs an instance of a Visualisation Model Exception
    /// </summary>
    /// <param name="info">Serialization Information</param>
    /// <param name="context">Streaming Context</param>
    public VisualisationModelException(SerializationInfo info, StreamingContext context)
      : base(info, context) { }
  }

  #endregion
  #region Visualisation Point Exceptions Class

  /// <summary>The Visualisation Point exception class provides the 
  /// application with the means of throwing an 
  /// exception that is specific to this assembly.
  /// </summary>
  public class VisualisationPointException : FrameworkException
  {
    /// <overloads>
    /// Overloaded Constructors for the Visualisation Point Exception class
    /// </overloads>
    /// <summary>
    /// Constructs an instance of a Visualisation Point Exception
    /// </summary>
    public VisualisationPointException() { }
    /// <summary>
    /// Constructs an instance of a Visualisation Point Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    public VisualisationPointException(string message) : base(message) { }
    /// <summary>
    /// Constructs an instance of a Visualisation Point Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="innerException">The Exception that was thrown when the exception needed to throw the Visualisation Point Exception, was called</param>
    public VisualisationPointException(string message, Exception innerException)
      : base(message, innerException) { }
    /// <summary>
    /// Constructs an instance of a Visualisation Point Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="detail">Additional detail on why the the Visualisation Point Exception, was called.</param>
    public VisualisationPointException(string message, string detail)
      : base(message, detail) { }
    /// <summary>
    /// Constructs an instance of a Visualisation Point Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="detail">Additional detail on why the the Visualisation Point Exception, was called.</param>
    /// <param name="innerException">The Exception that was thrown when the exception needed to throw the Visualisation Point Exception, was called</param>
    public VisualisationPointException(string message, string detail, Exception innerException)
      : base(message, detail, innerException) { }
    /// <summary>
    /// Constructs an instance of a Visualisation Point Exception
    /// </summary>
    /// <param name="info">Serialization Information</param>
    /// <param name="context">Streaming Context</param>
    public VisualisationPointException(SerializationInfo info, StreamingContext context)
      : base(info, context) { }
  }

  #endregion
  #region Matrix Math Exceptions Class

  /// <summary>The Matrix Math exception class provides the 
  /// application with the means of throwing an 
  /// exception that is specific to this assembly.
  /// </summary>
  public class MatrixMathsException : FrameworkException
  {
    /// <overloads>
    /// Overloaded Constructors for the Matrix Math Exception class
    /// </overloads>
    /// <summary>
    /// Constructs an instance of a Matrix Math Exception
    /// </summary>
    public MatrixMathsException() { }
    /// <summary>
    /// Constructs an instance of a Matrix Math Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    public MatrixMathsException(string message) : base(message) { }
    /// <summary>
    /// Constructs an instance of a Matrix Math Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="innerException">The Exception that was thrown when the exception needed to throw the Matrix Math Exception, was called</param>
    public MatrixMathsException(string message, Exception innerException)
      : base(message, innerException) { }
    /// <summary>
    /// Constructs an instance of a Matrix Math Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="detail">Additional detail on why the the Matrix Math Exception, was called.</param>
    public MatrixMathsException(string message, string detail)
      : base(message, detail) { }
    /// <summary>
    /// Constructs an instance of a Matrix Math Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="detail">Additional detail on why the the Matrix Math Exception, was called.</param>
    /// <param name="innerException">The Exception that was thrown when the exception needed to throw the Matrix Math Exception, was called</param>
    public MatrixMathsException(string message, string detail, Exception innerException)
      : base(message, detail, innerException) { }
    /// <summary>
    /// Constructs an instance of a Matrix Math Exception
    /// </summary>
    /// <param name="info">Serialization Information</param>
    /// <param name="context">Streaming Context</param>
    public MatrixMathsException(SerializationInfo info, StreamingContext context)
      : base(info, context) { }
  }

  #endregion
  #region Vector Math Exceptions Class

  /// <summary>The Vector Math exception class provides the 
  /// application with the means of throwing an 
  /// exception that is specific to this assembly.
  /// </summary>
  public class VectorMathsException : FrameworkException
  {
    /// <overloads>
    /// Overloaded Constructors for the Vector Math Exception class
    /// </overloads>
    /// <summary>
    /// Constructs an instance of a Vector Math Exception
    /// </summary>
    public VectorMathsException() { }
    /// <summary>
    /// Constructs an instance of a Vector Math Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    public VectorMathsException(string message) : base(message) { }
    /// <summary>
    /// Constructs an instance of a Vector Math Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="innerException">The Exception that was thrown when the exception needed to throw the Vector Math Exception, was called</param>
    public VectorMathsException(string message, Exception innerException)
      : base(message, innerException) { }
    /// <summary>
    /// Constructs an instance of a Vector Math Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="detail">Additional detail on why the the Vector Math Exception, was called.</param>
    public VectorMathsException(string message, string detail)
      : base(message, detail) { }
    /// <summary>
    /// Constructs an instance of a Vector Math Exception
    /// </summary>
    /// <param name="message"> Receives the error message to be displayed in the exception</param>
    /// <param name="detail">Additional detail on why the the Vector Math Exception, was called.</param>
    /// <param name="innerException">The Exception that was thrown when the exception needed to throw the Vector Math Exception, was called</param>
    public VectorMathsException(string message, string detail, Exception innerException)
      : base(message, detail, innerException) { }
    /// <summary>
    /// Constructs an instance of a Vector Math Exception
    /// </summary>
    /// <param name="info">Serialization Information</param>
    /// <param name="context">Streaming Context</param>
    public VectorMathsException(SerializationInfo info, StreamingContext context)
      : base(info, context) { }
  }

  #endregion
}
