using System;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application.Exceptions
{
  /// <summary>
  /// MenuStripException is thrown when errors occur when manipulating menus.
  /// </summary>
  public class MenuStripException : FrameworkException
  {

    #region Constructor

    /// <summary>
    /// Default constructor.
    /// </summary>
    public MenuStripException() : base()
    {
    }

    /// <summary>
    /// Constructor.  Initializes the exception with a given message.
    /// </summary>
    public MenuStripException(string message)
      : base(message)
    {
    }

    /// <summary>
    /// Constructor.  Initializes the exception with a given message and inner exception.
    /// </summary>
    public MenuStripException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public MenuStripException(string message, string detail)
      : base(message, detail)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public MenuStripException(string message, string detail, Exception innerException)
      : base(message, detail, innerException)
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public MenuStripException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
    {
    }

    #endregion

  }
}
