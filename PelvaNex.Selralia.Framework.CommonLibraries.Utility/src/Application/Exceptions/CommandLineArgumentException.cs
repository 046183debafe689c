using System;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application.Exceptions
{
  /// <summary>
  /// CommandLineArgumentException is thrown when errors occur when manipulating command line arguments.
  /// </summary>
  public class CommandLineArgumentException : FrameworkException
  {

    #region Constructor

    /// <summary>
    /// Default constructor.
    /// </summary>
    public CommandLineArgumentException() : base()
    {
    }

    /// <summary>
    /// Constructor.  Initializes the exception with a given message.
    /// </summary>
    public CommandLineArgumentException(string message)
      : base(message)
    {
    }

    /// <summary>
    /// Constructor.  Initializes the exception with a given message and inner exception.
    /// </summary>
    public CommandLineArgumentException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public CommandLineArgumentException(string message, string detail)
      : base(message, detail)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public CommandLineArgumentException(string message, string detail, Exception innerException)
      : base(message, detail, innerException)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public CommandLineArgumentException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
    {
    }

    #endregion

  }
}
