/*
 * Defines ItemManagerException and ItemManager<T>, a static list of items shared process-wide.
 * Static fields of a generic class exist once per constructed type, so ItemManager<int> and
 * ItemManager<string> hold separate lists, as the test checks. Every operation except Count wraps
 * a list failure in ItemManagerException with resource-based messages. No locking is done around
 * the list.
 */
using System;
using System.Collections.Generic;
using Testing = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections.Exceptions
{
	public class ItemManagerException : PelvaNex.Selralia.Framework.Exceptions.FrameworkException
	{
		public ItemManagerException() : base()
		{
		}

		public ItemManagerException(string message) : base(message)
		{
		}

		public ItemManagerException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public ItemManagerException(string message, string detail) : base(message, detail)
		{
		}

		public ItemManagerException(string message, string detail, Exception innerException) : base(message, detail, innerException)
		{
		}

		public ItemManagerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections
{
	[Testing.UnitTest]
	public class ItemManager<T>
	{
		//methods
		static public void AddItem(T item)
		{
			try
			{
				m_Items.Add(item);
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotAddItemToItemManager, Utility.Properties.Resource.CouldNotAddItemToItemManagerDebug, ex);
			}
		}

		static public T[] GetItems()
		{
			try
			{
				// ToArray returns a snapshot, so later adds or clears do not change an array
				// already handed out.
				return m_Items.ToArray();
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotGetItemsFromItemManager, Utility.Properties.Resource.CouldNotGetItemsFromItemManagerDebug, ex);
			}
		}

		static public void ClearItems()
		{
			try
			{
				m_Items.Clear();
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotClearItemsFromItemManager, Utility.Properties.Resource.CouldNotClearItemsFromItemManagerDebug, ex);
			}
		}


		//properties
		static public int Count
		{
			get
			{
				return m_Items.Count;
			}
		}

		//testing methods
		[Testing.UnitTest]
		static public Testing.UnitTestResult Test()
		{
			// The assertions below assume both lists start empty; the test leaves "test" in the
			// string list afterwards.
			ItemManager<int>.AddItem(1);
			ItemManager<int>.AddItem(2);
			ItemManager<string>.AddItem("test");

			int[] arrayInt = ItemManager<int>.GetItems();
			string[] arrayString = ItemManager<string>.GetItems();

			Testing.Assert.IsEqual<int>(arrayInt.Length, 2);
			Testing.Assert.IsEqual<int>(arrayString.Length, 1);
			Testing.Assert.IsEqual<int>(arrayInt[0], 1);
			Testing.Assert.IsEqual<int>(arrayInt[1], 2);
			Testing.Assert.IsEqual<string>(arrayString[0], "test");

			// Clearing the int list leaves the string list untouched, which the next two
			// assertions verify.
			ItemManager<int>.ClearItems();

			Testing.Assert.IsEqual<int>(ItemManager<int>.Count, 0);
			Testing.Assert.IsEqual<int>(ItemManager<string>.Count, 1);


			Testing.UnitTestResult returnValue;

			returnValue = new Testing.UnitTestResult("CommonLibraries.Utility.Application.ItemManager", "Test", true, "Test Passes!");

         return returnValue;
		}

		#region Data
		//private data
		static private List<T> m_Items = new List<T>();
		#endregion
	}
}
