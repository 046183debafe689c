/*
 * Exception raised for array data view failures, with no members of its own; each constructor
 * forwards unchanged to the matching FrameworkException constructor, including the
 * message-with-detail forms and the serialization constructor used when the exception is
 * deserialized.
 */
using System;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections.Exceptions
{
	public class ArrayDataViewException : PelvaNex.Selralia.Framework.Exceptions.FrameworkException
	{
		public ArrayDataViewException() : base()
		{
		}

		public ArrayDataViewException(string message) : base(message)
		{
		}

		public ArrayDataViewException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public ArrayDataViewException(string message, string detail) : base(message, detail)
		{
		}

		public ArrayDataViewException(string message, string detail, Exception innerException) : base(message, detail, innerException)
		{
		}

		public ArrayDataViewException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
