using System;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application.Exceptions
{
  /// <summary>
  /// CloseFileException is thrown when errors occur when closing a file.
  /// </summary>
  public class CloseFileException : FrameworkException
  {

    #region Constructor

    /// <summary>
    /// Default constructor.
    /// </summary>
    public CloseFileException() : base()
    {
    }

    /// <summary>
    /// Constructor.  Initializes the exception with a given message.
    /// </summary>
    public CloseFileException(string message)
      : base(message)
    {
    }

    /// <summary>
    /// Constructor.  Initializes the exception with a given message and inner exception.
    /// </summary>
    public CloseFileException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public CloseFileException(string message, string detail)
      : base(message, detail)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public CloseFileException(string message, string detail, Exception innerException)
      : base(message, detail, innerException)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public CloseFileException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
    {
    }

    #endregion

  }
}
