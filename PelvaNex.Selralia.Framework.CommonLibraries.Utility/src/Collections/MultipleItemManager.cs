/*
 * Keeps, per T, a static list of named buffers, each a Triple of the name, a
 * DoubleBufferedItemManager<T> and a last-updated time. The test expects added items to stay
 * invisible to GetItems until SwapBuffers is called for that name. Every named operation scans the
 * list for an exact, case-sensitive name match and stops at the first hit. An unknown name makes
 * writes do nothing and makes reads return a fallback value. Each parameterless overload forwards
 * to the default buffer name, which starts as "" until SetDefaultBuffer sets it and creates the
 * buffer if needed.
 */
using System;
using System.Collections.Generic;
using Testing = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections
{
	[Testing.UnitTest]
	public class MultipleItemManager<T>
	{
      //create buffered item manager
		static public void CreateBufferedItemManager(string bufferName)
		{
			try
			{
            bool bufferExists = false;
            // A name already present is left as it is, so creating twice keeps the existing items
            // and timestamp.
            for(int i = 0; i < m_ItemManagers.Count; ++i)
            {
               if(m_ItemManagers[i].First == bufferName)
               {
                  bufferExists = true;
               }
            }

            if(bufferExists == false)
            {
               // The timestamp starts at the creation time.
               m_ItemManagers.Add(new Triple<string, DoubleBufferedItemManager<T>, DateTime>(bufferName, new DoubleBufferedItemManager<T>(), DateTime.Now));
            }
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotCreateBufferedItemManager, Utility.Properties.Resource.CouldNotCreateBufferedItemManagerDebug, ex);
			}
		}

      //delete buffered item manager
		static public void DeleteBufferedItemManager(string bufferName)
		{
			try
			{
            //find index of buff
            int index = -1;
            // Because creation refuses duplicates, at most one entry matches and the index points
            // at it.
            for(int i = 0; i < m_ItemManagers.Count; ++i)
            {
               if(m_ItemManagers[i].First == bufferName)
               {
                  index = i;
               }
            }
            
            if(index != -1)
            {
               //clear the thing and then delete
               m_ItemManagers[index].Second.ClearItems();
               // The buffer is cleared and swapped before its entry is dropped; an unknown name
               // does nothing.
               m_ItemManagers[index].Second.SwapBuffers();
               m_ItemManagers.RemoveAt(index);
            }
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotDeleteBufferedItemManager, Utility.Properties.Resource.CouldNotDeleteBufferedItemManagerDebug, ex);
			}
		}

		static public void AddItem(string bufferName, T item)
		{
			try
			{
            for(int i = 0; i < m_ItemManagers.Count; ++i)
            {
               if(m_ItemManagers[i].First == bufferName)
               {
                  // Items sent to an unknown buffer name are silently discarded.
                  m_ItemManagers[i].Second.AddItem(item);
                  break;
               }
            }
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotAddItemToMultipleItemManager, Utility.Properties.Resource.CouldNotAddItemToMultipleItemManagerDebug, ex);
			}
		}

		static public void AddItem(T item)
		{
			try
			{
            // While no default buffer has been set, the name is "" and the item is dropped.
            if(m_DefaultBufferName != "")
            {
               AddItem(m_DefaultBufferName, item);
            }
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotAddItemToMultipleItemManager, Utility.Properties.Resource.CouldNotAddItemToMultipleItemManagerDebug, ex);
			}
		}

		static public T[] GetItems(string bufferName)
		{
			try
			{
            // Null, rather than an empty array, means no buffer has this name; the test relies on
            // this after deletion.
            T[] array = null;
				for(int i = 0; i < m_ItemManagers.Count; ++i)
				{
					if(m_ItemManagers[i].First == bufferName)
					{
						array = m_ItemManagers[i].Second.GetItems();
						break;
					}
				}
            return array;
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotGetItemsFromMultipleItemManager, Utility.Properties.Resource.CouldNotGetItemsFromMultipleItemManagerDebug, ex);
			}
		}

		static public T[] GetItems()
		{
			try
			{
				return GetItems(m_DefaultBufferName);
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotGetItemsFromMultipleItemManager, Utility.Properties.Resource.CouldNotGetItemsFromMultipleItemManagerDebug, ex);
			}
		}

		static public DateTime GetUpdatedDateTime(string bufferName)
		{
			try
			{
            // DateTime.MinValue is returned when the name is not found.
            DateTime result = DateTime.MinValue;
				for(int i = 0; i < m_ItemManagers.Count; ++i)
				{
					if(m_ItemManagers[i].First == bufferName)
					{
						result = m_ItemManagers[i].Third;
						break;
					}
				}

				return result;
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotGetUpdatedDateTimeFromMultipleItemManager, Utility.Properties.Resource.CouldNotGetUpdatedDateTimeFromMultipleItemManagerDebug, ex);
			}
		}

		static public DateTime GetUpdatedDateTime()
		{
			try
			{
				return GetUpdatedDateTime(m_DefaultBufferName);
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotGetUpdatedDateTimeFromMultipleItemManager, Utility.Properties.Resource.CouldNotGetUpdatedDateTimeFromMultipleItemManagerDebug, ex);
			}
		}

		static public void TouchUpdatedDateTime(string bufferName)
		{
			try
			{
				for(int i = 0; i < m_ItemManagers.Count; ++i)
				{
					if(m_ItemManagers[i].First == bufferName)
					{
						// This assignment through the list indexer compiles only because Triple is
						// a reference type, so it updates the stored entry in place.
						m_ItemManagers[i].Third = DateTime.Now;
						break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotUpdateDateTimeInMultipleItemManager, Utility.Properties.Resource.CouldNotUpdateDateTimeInMultipleItemManagerDebug, ex);
			}
		}

		static public void TouchUpdatedDateTime()
		{
			try
			{
				TouchUpdatedDateTime(m_DefaultBufferName);
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotUpdateDateTimeInMultipleItemManager, Utility.Properties.Resource.CouldNotUpdateDateTimeInMultipleItemManagerDebug, ex);
			}
		}

		static public void ClearItems(string bufferName)
		{
			try
			{
				for(int i = 0; i < m_ItemManagers.Count; ++i)
				{
					if(m_ItemManagers[i].First == bufferName)
					{
						// Clearing does not refresh the timestamp; only swapping and touching do.
						m_ItemManagers[i].Second.ClearItems();
						break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotClearItemsFromMultipleItemManager, Utility.Properties.Resource.CouldNotClearItemsFromMultipleItemManagerDebug, ex);
			}
		}

		static public void ClearItems()
		{
			try
			{
				ClearItems(m_DefaultBufferName);
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotClearItemsFromMultipleItemManager, Utility.Properties.Resource.CouldNotClearItemsFromMultipleItemManagerDebug, ex);
			}
		}

		static public void SwapBuffers(string bufferName)
		{
			try
			{
				for(int i = 0; i < m_ItemManagers.Count; ++i)
				{
					if(m_ItemManagers[i].First == bufferName)
					{
						m_ItemManagers[i].Second.SwapBuffers();
						// Swapping also records the current time, so GetUpdatedDateTime reports
						// the latest swap or touch.
						m_ItemManagers[i].Third = DateTime.Now;
						break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotSwapBuffersInMultipleItemManager, Utility.Properties.Resource.CouldNotSwapBuffersInMultipleItemManagerDebug, ex);
			}
		}

		static public void SwapBuffers()
		{
			try
			{
				SwapBuffers(m_DefaultBufferName);
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotSwapBuffersInMultipleItemManager, Utility.Properties.Resource.CouldNotSwapBuffersInMultipleItemManagerDebug, ex);
			}
		}

		static public void SetDefaultBuffer(string bufferName)
		{
			try
			{
            // The default name is stored before the check, so it changes even if the creation
            // below throws.
            m_DefaultBufferName = bufferName;
            bool bufferExists = false;
            for(int i = 0; i < m_ItemManagers.Count; ++i)
				{
					if(m_ItemManagers[i].First == bufferName)
					{
                  bufferExists = true;
                  break;
					}
				}

            if(bufferExists == false)
            {
               // CreateBufferedItemManager repeats the same scan, which finds nothing here.
               CreateBufferedItemManager(bufferName);
            }
			}
			catch(Exception ex)
			{
				throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotSetDefaultBufferNameInMultipleItemManager, Utility.Properties.Resource.CouldNotSetDefaultBufferNameInMultipleItemManagerDebug, ex);
			}
		}

		static public string DefaultBufferName
		{
			get
			{
				return m_DefaultBufferName;
			}
		}

		/// <summary>
		/// The indexer is an instance member although all state is static, so every instance reads
		/// and writes the same shared buffers.
		/// </summary>
		public T this[string bufferName, int index]
		{
			get
			{
				try
				{
					T result;
					// An unknown name yields default(T), 0 for int, which cannot be told apart
					// from a stored default value.
					result = default(T);
					for(int i = 0; i < m_ItemManagers.Count; ++i)
					{
						if(m_ItemManagers[i].First == bufferName)
						{
							// The range and meaning of index depend on DoubleBufferedItemManager's
							// indexer; any failure it raises is wrapped below.
							result = m_ItemManagers[i].Second[index];
							break;
						}
					}
				
					return result;
				}
				catch(Exception ex)
				{
					throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotGetItemsFromMultipleItemManager, Utility.Properties.Resource.CouldNotGetItemsFromMultipleItemManagerDebug, ex);
				}
			}
			set
			{
				try
				{
					for(int i = 0; i < m_ItemManagers.Count; ++i)
					{
						if(m_ItemManagers[i].First == bufferName)
						{
							// Setting through an unknown name does nothing.
							m_ItemManagers[i].Second[index] = value;
							break;
						}
					}
				}
				catch(Exception ex)
				{
					throw new Exceptions.ItemManagerException(Utility.Properties.Resource.CouldNotSetItemInMultipleItemManager, Utility.Properties.Resource.CouldNotSetItemInMultipleItemManagerDebug, ex);
				}			
			}
		}

		//testing methods
		[Testing.UnitTest]
		static public Testing.UnitTestResult Test()
		{
			//create test buffers
			MultipleItemManager<int>.CreateBufferedItemManager("Test");
			MultipleItemManager<int>.CreateBufferedItemManager("Test2");

			//test add items
			MultipleItemManager<int>.AddItem("Test", 1);
			MultipleItemManager<int>.AddItem("Test2", 2);
			MultipleItemManager<int>.AddItem("Test", 3);

			//test get items
			int[] array = MultipleItemManager<int>.GetItems("Test");
			// Three items were added, but none are visible before the first swap.
			Testing.Assert.IsEqual<int>(array.Length, 0);

			//swap buffers
			MultipleItemManager<int>.SwapBuffers("Test");
			MultipleItemManager<int>.SwapBuffers("Test2");
			array = MultipleItemManager<int>.GetItems("Test");
			// After swapping, "Test" shows its two items (1 and 3) and "Test2" its single one.
			Testing.Assert.IsEqual<int>(array.Length, 2);
			array = MultipleItemManager<int>.GetItems("Test2");
			Testing.Assert.IsEqual<int>(array.Length, 1);


			//clear
			MultipleItemManager<int>.SwapBuffers("Test");
			array = MultipleItemManager<int>.GetItems("Test");
			Testing.Assert.IsEqual<int>(array.Length, 0);

			//delete buffers
			MultipleItemManager<int>.DeleteBufferedItemManager("Test");
			MultipleItemManager<int>.DeleteBufferedItemManager("Test2");

			// Deleted buffers are no longer found, so GetItems falls back to null.
			if(MultipleItemManager<int>.GetItems("Test") != null)
			{
				Testing.Assert.Fail("GetItems(\"Test\") did not return null");
			}

			Testing.UnitTestResult returnValue;

			returnValue = new Testing.UnitTestResult("CommonLibraries.Utility.Application.MultipleItemManager", "Test", true, "Test Passes!");

         return returnValue;
		}

		#region Data
	   /// <summary>
	   /// The entries are searched linearly by their First value, the buffer name.
	   /// </summary>
	   private static List<Triple<string, DoubleBufferedItemManager<T>, DateTime>> m_ItemManagers = new List<Triple<string, DoubleBufferedItemManager<T>, DateTime>>();
      /// <summary>
      /// An empty string means no default buffer has been set.
      /// </summary>
      private static string m_DefaultBufferName = "";
		#endregion
	}
}
