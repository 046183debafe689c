using System;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections
{
  /// <summary>
  /// Summary description for DoubleBufferedItemManager.
  /// </summary>
  [UnitTestAttribute]
  public class DoubleBufferedItemManager<T>
  {
    /// <summary>
    /// Shared by every instance of each closed generic type. Buffers start at 10, double when full,
    /// and grow by at most 50000 at a time.
    /// </summary>
    private static int m_StartingSize = 10;
    private static int m_ResizeFactor = 2;
    private static int m_MaxResizeItems = 50000;
    
    /// <summary>
    /// The active set is what readers see; the buffer collects new items until SwapBuffers
    /// publishes them.
    /// </summary>
    private int m_ActiveCtr;
    // Empty until the first swap, so readers see no items before any are published.
    private T[] m_ActiveArray = new T[0];
    private int m_CurrActiveSize = m_StartingSize;
    
    private int m_BufferCtr;
    private T[] m_BufferArray = new T[m_StartingSize];
    private int m_CurrBufferSize = m_StartingSize;

    private int m_NewSize;
    
    /// <summary>
    /// Constructor for DoubleBufferedItemManager.
    /// </summary>
    public DoubleBufferedItemManager()
    {
    }
    
    /// <summary>
    /// Add an item to the DoubleBufferedItemManager
    /// </summary>
    /// <param name="item">The item being added.</param>
    /// <exception cref="System.OutOfMemoryException">.NET memory exception.</exception>
    /// <exception cref="ItemManagerException">Could not add item to double-buffered item manager.</exception>
    public void AddItem(T item)
    {
      try
      {
        // Set new item then increment counter
        m_BufferArray[m_BufferCtr++] = item;
          
        // If buffer is full
        if (m_BufferCtr == m_CurrBufferSize)
        {
          // Calc new buffer size
          m_NewSize = m_ResizeFactor * m_CurrBufferSize;
            
          // If the growth exceeds the maximum, then just add max increment
          if (m_NewSize - m_CurrBufferSize > m_MaxResizeItems)
          {
            m_NewSize = m_CurrBufferSize + m_MaxResizeItems;
          }
            
          // Create new buffer
          T[] newBuffer = new T[m_NewSize];
            
          // Copy old buffer to new buffer; fills bottom
          m_BufferArray.CopyTo(newBuffer,0);
            
          // Set old buffer references to empty to release memory
          m_BufferArray = null;
            
          // Set buffer pointer to new buffer
          m_BufferArray = newBuffer;
            
          // Set new buffer size to new buffer
          m_CurrBufferSize = m_NewSize;
            
          // Invoke garbage collection to remove items to avoid fragmentation
          GC.Collect();
        }
      }
      catch (System.OutOfMemoryException e)
      {
        throw e;
      }
      catch (Exception e)
      {
        throw new ItemManagerException(Resource.CouldNotAddItemToDoubleBufferedItemManager, Resource.CouldNotAddItemToDoubleBufferedItemManagerDebug, e);
      }
    }
    /// <summary>
    /// Gets the active items of the DoubleBufferedItemManager.
    /// </summary>
    /// <returns>The active items.</returns>
    /// <exception cref="ItemManagerException">Could not get item from double-buffered item manager.</exception>
    public T[] GetItems()
    {
      try
      {
        // Returns the live array rather than a copy. Its length equals ActiveCount, because
        // SwapBuffers sizes it exactly.
        return m_ActiveArray;
      }
      catch (Exception e)
      {
        throw new ItemManagerException(Resource.CouldNotGetItemsFromDoubleBufferedItemManager, Resource.CouldNotGetItemsFromDoubleBufferedItemManagerDebug, e);
      }
    }

    /// <summary>
    /// Manually clear the items listed in DoubleBufferedItemManager.
    /// </summary>
    /// <exception cref="System.OutOfMemoryException">.NET memory exception.</exception>
    /// <exception cref="ItemManagerException">Could not clear items from double-buffered item manager.</exception>
    public void ClearItems()
    {
      try
      {
        // Resets the buffer to the starting size; the active items are left untouched.
        m_BufferArray = null;
        GC.Collect();
        m_BufferArray = new T[m_StartingSize];
        m_CurrBufferSize = m_StartingSize;
        m_BufferCtr = 0;
      }
      catch (System.OutOfMemoryException e)
      {
        throw e;
      }
      catch (Exception e)
      {
        throw new ItemManagerException(Resource.CouldNotClearItemsFromDoubleBufferedItemManager, Resource.CouldNotClearItemsFromDoubleBufferedItemManagerDebug, e);
      }
    }

    /// <summary>
    /// Manually swap the items in the DoubleBufferedItemManager.
    /// </summary>
    /// <exception cref="System.OutOfMemoryException">.NET memory exception.</exception>
    /// <exception cref="ItemManagerException">Could not swap buffers in double-buffered item manager.</exception>
    public void SwapBuffers()
    {
      try
      {
        // Prepare the active memory
        m_ActiveArray = null;
        GC.Collect();
        
        // Copy the buffered items into the active array
        m_ActiveArray = new T[m_BufferCtr];
        for (int i=0; i<m_BufferCtr; i++)
        {
          m_ActiveArray[i] = m_BufferArray[i];
        }
        m_ActiveCtr = m_BufferCtr;

        // Now clear the buffer
        ClearItems();
      }
      catch (System.OutOfMemoryException e)
      {
        throw e;
      }
      catch (Exception e)
      {
        throw new ItemManagerException(Resource.CouldNotSwapBuffersInDoubleBufferedItemManager, Resource.CouldNotSwapBuffersInDoubleBufferedItemManagerDebug, e);
      }
    }

    #region Properties
    /// <summary>
    /// Gets the active count.
    /// </summary>
    public int ActiveCount
    {
        get {return m_ActiveCtr;}
    }

    /// <summary>
    /// Gets the buffered count.
    /// </summary>
    public int BufferedCount
    {
        get {return m_BufferCtr;}
    }

    /// <summary>
    /// Gets or sets the active item at the specified index.
    /// </summary>
    public T this[int index] 
    {
      get 
      {
        // Negative indexes are not checked here and fail as IndexOutOfRangeException from the
        // array instead.
        if (index < m_ActiveCtr)
        {
          return m_ActiveArray[index];
        }
        else
        {
          throw new ItemManagerException(Resource.CouldNotGetItemsFromDoubleBufferedItemManager, Resource.CouldNotGetItemsFromDoubleBufferedItemManagerDebug);
        }
      }
      set 
      {
        if (index < m_ActiveCtr)
        {
          m_ActiveArray[index] = value;
        }
        else
        {
          throw new ItemManagerException(Resource.CouldNotSetItemInMultipleItemManager, Resource.CouldNotSetItemInMultipleItemManager);
        }
      }
    }
    #endregion

    #region Tests
    /// <summary>
    /// Test.
    /// </summary>
    /// <returns>The UnitTestResult.</returns>
    [UnitTestAttribute]
    public static UnitTestResult Test()
    {
      DoubleBufferedItemManager<int> a = new DoubleBufferedItemManager<int>();
      DoubleBufferedItemManager<string> b = new DoubleBufferedItemManager<string>();

      a.AddItem(1);
      a.AddItem(2);
      b.AddItem("test");

      int[] ai = a.GetItems();
      string[] bi = b.GetItems();

      // Items stay invisible until a swap, since new items go only to the buffer.
      Assert.IsEqual( ai.Length, 0 );
      Assert.IsEqual( bi.Length, 0 );

      a.SwapBuffers();
      b.SwapBuffers();

      ai = a.GetItems();
      bi = b.GetItems();

      Assert.IsEqual(ai.Length, 2);
      Assert.IsEqual(bi.Length, 1);

      a.ClearItems();
      // ClearItems empties only the buffer, so the active count still holds.
      Assert.IsEqual(a.ActiveCount, 2);
      Assert.IsEqual(b.ActiveCount, 1);
      
      a.SwapBuffers();
      // Swapping an empty buffer clears the active set.
      Assert.IsEqual(a.ActiveCount, 0);
      Assert.IsEqual(b.ActiveCount, 1);

      UnitTestResult r = new UnitTestResult("CommonLibraries.Utility.Application.DoubleBufferedItemManager", "Test", true, "Test Passes!"); 
      
      return r;
    }
    #endregion
  }
}
