using System;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application.Exceptions
{
  /// <summary>
  /// OpenFileException is thrown when errors occur when opening a file.
  /// </summary>
  public class OpenFileException : FrameworkException
  {

    #region Constructor

    /// <summary>
    /// Default constructor.
    /// </summary>
    public OpenFileException() : base()
    {
    }

    /// <summary>
    /// Constructor.  Initializes the exception with a given message.
    /// </summary>
    public OpenFileException(string message)
      : base(message)
    {
    }

    /// <summary>
    /// Constructor.  Initializes the exception with a given message and inner exception.
    /// </summary>
    public OpenFileException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public OpenFileException(string message, string detail)
      : base(message, detail)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public OpenFileException(string message, string detail, Exception innerException)
      : base(message, detail, innerException)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public OpenFileException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
    {
    }

    #endregion

  }
}
