using System;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application.Exceptions
{
  /// <summary>
  /// SaveFileException is thrown when errors occur when saving a file.
  /// </summary>
  public class SaveFileException : FrameworkException
  {

    #region Constructor

    /// <summary>
    /// Default constructor.
    /// </summary>
    public SaveFileException() : base()
    {
    }

    /// <summary>
    /// Constructor.  Initializes the exception with a given message.
    /// </summary>
    public SaveFileException(string message)
      : base(message)
    {
    }

    /// <summary>
    /// Constructor.  Initializes the exception with a given message and inner exception.
    /// </summary>
    public SaveFileException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public SaveFileException(string message, string detail)
      : base(message, detail)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public SaveFileException(string message, string detail, Exception innerException)
      : base(message, detail, innerException)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public SaveFileException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
    {
    }

    #endregion

  }
}
