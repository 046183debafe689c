using System;
using System.Collections;
using System.ComponentModel;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections
{

  /// <summary> 
  /// Binds a two-dimensional array to data-bound controls.
  /// </summary>
  [UnitTestAttribute]
  public class ArrayDataView : IBindingList
  {
    // 2-dimensional array
    private ArrayRowView[] m_ArrayRows; // references row views
    /// <summary>
    /// A two-dimensional array shared with callers; edits made through the grid write straight into
    /// it.
    /// </summary>
    private Array m_Data;
    private string[] m_ColumnNames;

    #region Constructor
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="data">The array of data being binded.</param>
    /// <exception cref="ArrayDataViewException">Could not create ArrayDataView.</exception>
    public ArrayDataView(Array data)
    {
      try
      {
        // If the data being binded is not two dimensional
        if (data.Rank != 2)
        {
          // Then an exception occurred.
          throw new ArrayDataViewException("", Resource.WrongArrayArityDebug);
        }

        m_Data = data;
        // One row view per first-dimension index; the second dimension supplies the columns.
        m_ArrayRows = new ArrayRowView[data.GetLength(0)];

        // Create a rowview per row
        for (int i = 0; i < data.GetLength(0); i++)
        {
          m_ArrayRows[i] = new ArrayRowView(this, i);
        }

      }
      catch (Exception e)
      {
        throw new ArrayDataViewException(Resource.CouldNotCreateArrayDataView, Resource.CouldNotCreateArrayDataViewDebug, e);
      }
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="data">The array of data being binded.</param>
    /// <param name="colnames">The names of the column headings.</param>
    /// <exception cref="ArrayDataViewException">Could not create ArrayDataView.</exception>
    public ArrayDataView(Array data, string[] colnames)
      : this(data)
    {
      try
      {
        // If the number of column names does not match the data,
        if (colnames.Length != data.GetLength(1))
        {
          // Then an exception occurred.
          throw new ArrayDataViewException("", Resource.WrongNumberOfColumnNamesDebug);
        }

        m_ColumnNames = new string[colnames.Length];

        for (int i = 0; i < colnames.Length; i++)
        {
          if ((colnames[i] != null) && (colnames[i] != ""))
          {
            m_ColumnNames[i] = colnames[i];
          }
          else
          {
            // A blank or null name falls back to the column index, so column 2 shows as "2".
            m_ColumnNames[i] = i.ToString();
          }
        }
      }
      catch (Exception e)
      {
        throw new ArrayDataViewException(Resource.CouldNotCreateArrayDataView, Resource.CouldNotCreateArrayDataViewDebug, e);
      }
    }
    #endregion

    #region IList Members
    /// <summary>
    /// Add is not supported.
    /// </summary>
    /// <param name="value">The object being used to add.</param>
    /// <exception cref="System.NotSupportedException">Not supported.</exception>
    public int Add(object value)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Index is not supported;
    /// </summary>
    /// <param name="property">The property descriptor being used to add the index.</param>
    public void AddIndex(PropertyDescriptor property)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// AddNew is not supported;
    /// </summary>
    public object AddNew()
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// ApplySort is not supported.
    /// </summary>
    /// <param name="property">The property descriptor being used for applying the sort.</param>
    /// <param name="direction">The direction in which to apply the soft.</param>
    public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Contains is not supported.
    /// </summary>
    /// <param name="value">The object being used to check for containment.</param>
    /// <exception cref="System.NotSupportedException">Not supported.</exception>
    public bool Contains(object value)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// CopyTo is not supported.
    /// </summary>
    /// <param name="array">The array being used to set values.</param>
    /// <param name="index">The int being used to set the index.</param>
    /// <exception cref="System.NotSupportedException">Not supported.</exception>
    public void CopyTo(Array array, int index)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Sort is not supported.
    /// </summary>
    /// <param name="property">The property descriptor being used to find the index.</param>
    /// <param name="key">The object being used to find the index.</param>
    public int Find(PropertyDescriptor property, object key)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// IndexOf is not supported.
    /// </summary>
    /// <param name="value">The value being used to find the index.</param>
    /// <exception cref="System.NotSupportedException">Not supported.</exception>
    public int IndexOf(object value)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Insert is not supported.
    /// </summary>
    /// <param name="index">The index integer.</param>
    /// <param name="value">The value being used to insert.</param>
    /// <exception cref="System.NotSupportedException">Not supported.</exception>
    public void Insert(int index, object value)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Remove is not supported.
    /// </summary>
    /// <param name="value">The value being used to remove.</param>
    /// <exception cref="System.NotSupportedException">Not supported.</exception>
    public void Remove(object value)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// RemoveAt is not supported.
    /// </summary>
    /// <param name="index">The index int.</param>
    /// <exception cref="System.NotSupportedException">Not supported.</exception>
    public void RemoveAt(int index)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// RemoveIndex is not supported.
    /// </summary>
    /// <param name="property">The property descriptor being used on the remove operation.</param>
    public void RemoveIndex(PropertyDescriptor property)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// RemoveSort is not supported.
    /// </summary>
    public void RemoveSort()
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Reset the ArrayDataView Object.
    /// </summary>
    public void Reset()
    {
      // Raising Reset makes bound controls re-read every row, which is how callers show changes
      // made directly to the array.
      OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
    }
    #endregion

    #region IBindingList Members
    ///<summary>
    /// Occurs when the collection changes, or an item in the collection changes.
    ///</summary>
    public event ListChangedEventHandler ListChanged;

    ///<summary>
    /// OnListChanged is an fundamentally important method that client code can use to 
    /// manually keep track of changes to an ArrayDataView instance.  In particular, 
    /// he method raises the ListChanged event.
    ///</summary>
    ///<param name="e">Whether the list has changed.</param>
    public virtual void OnListChanged(ListChangedEventArgs e)
    {
      if (ListChanged != null)
      {
        ListChanged(this, e);   // raise an event that the list has changed.
      }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Manually clear of ArrayDataView by setting reference to available memory.
    /// </summary>
    public void Clear()
    {
      // After Clear, Count, GetEnumerator and the row indexer fail because the row array is null.
      m_ArrayRows = null;
      m_ColumnNames = null;
      m_Data = null;
    }

    /// <summary>
    /// Obtains an enumerator from ArrayRowView.
    /// </summary>
    /// <returns>An enumerator.</returns>
    public IEnumerator GetEnumerator()
    {
      return m_ArrayRows.GetEnumerator();
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets the AllowEdit variable.
    /// </summary>
    public bool AllowEdit
    {
      get { return true; }
    }

    /// <summary>
    /// Gets the AllowNew variable.
    /// </summary>
    public bool AllowNew
    {
      get { return false; }
    }

    /// <summary>
    /// Gets the AllowRemove variable.
    /// </summary>
    public bool AllowRemove
    {
      get { return false; }
    }

    /// <summary>
    /// Gets ColumnNames.
    /// </summary>
    /// <exception cref="ArrayDataViewException">Could not return column names.</exception>
    public string[] ColumnNames
    {
      get
      {
        try
        {
          // If no column names are provided,
          if (m_ColumnNames == null)
          {
            // Then create some.
            m_ColumnNames = new string[m_Data.GetLength(1)];
            for (int i = 0; i < m_ColumnNames.Length; i++)
            {
              m_ColumnNames[i] = i.ToString();
            }
          }
          
          return m_ColumnNames;
        }
        catch (Exception e)
        {
          throw new ArrayDataViewException(Resource.CouldNotGetColumnNames, Resource.CouldNotGetColumnNamesDebug, e);
        }
      }
    }
    /// <summary>
    /// Gets the number of rows.
    /// </summary>
    public int Count
    {
      get { return m_ArrayRows.Length; }
    }
    /// <summary>
    /// Gets the current data;
    /// </summary>
    public Array Data
    {
      get
      {
        return m_Data;
      }
    }
    /// <summary>
    /// A fixed size array always returns true.
    /// </summary>
    public bool IsFixedSize
    {
      get { return true; }
    }
    /// <summary>
    /// Gets whether the list is read-only.
    /// </summary>
    public bool IsReadOnly
    {
      // Reports read-only for list changes such as add and remove; cell values can still change
      // through AllowEdit and the property descriptors.
      get { return true; }
    }
    /// <summary>
    /// Gets whether the list is sorted.
    /// </summary>
    public bool IsSorted
    {
      get { return false; }
    }
    /// <summary>
    /// Gets whether access to the list is synchronized.
    /// </summary>
    public bool IsSynchronized
    {
      get { return false; }
    }

    /// <summary>
    /// SyncRoot is not supported.
    /// </summary>
    public object SyncRoot
    {
      get { throw new NotSupportedException(); }
    }
    /// <summary>
    /// SortDirection is not supported.
    /// </summary>
    public ListSortDirection SortDirection
    {
      get { throw new NotSupportedException(); }
    }
    /// <summary>
    /// SortProperty is not supported.
    /// </summary>
    public PropertyDescriptor SortProperty
    {
      get { throw new NotSupportedException(); }
    }
    /// <summary>
    /// Gets whether change notification is supported.
    /// </summary>
    public bool SupportsChangeNotification
    {
      get { return true; }
    }
    /// <summary>
    /// Gets whether searching is supported.
    /// </summary>
    public bool SupportsSearching
    {
      get { return false; }
    }
    /// <summary>
    /// Gets whether sorting is supported.
    /// </summary>
    public bool SupportsSorting
    {
      get { return false; }
    }


    /// <summary>
    /// Gets the row view at the specified index.
    /// </summary>
    public object this[int index]
    {
      get { return m_ArrayRows[index]; }
      // Rows are fixed views over the array and cannot be replaced.
      set { throw new NotSupportedException(); }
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
      string[,] a = new string[2,2];
      int i, j, k;
      for (i=0; i<2; i++)
      {
        for (j=0; j<2; j++)
        {
          // Fills the 2x2 array with 0..3 in row-major order.
          k = (int) (i*2+j);
          a[i,j] = k.ToString();
        }
      }
      ArrayDataView v = new ArrayDataView(a);
      System.Windows.Forms.DataGrid d = new System.Windows.Forms.DataGrid();
      d.DataSource=v;

      d.Location = new System.Drawing.Point(0,0);
      d.Width = 10;
      d.Height = 10;

      System.Windows.Forms.Form f = new System.Windows.Forms.Form();
      f.Controls.Add(d);
      f.Width = 10;
      f.Height = 10;
      
      // Showing and refreshing the form forces the grid to bind and read every cell. Binding
      // failures would throw here; nothing else is checked.
      f.Show();
      f.Refresh();
      f.Hide();

      UnitTestResult r = new UnitTestResult("CommonLibraries.Utility.Application.ArrayDataView", "Test", true, "Test Passes!"); 
      
      return r;
    }
    #endregion
  }


  /// <summary>
  /// Summary description for ArrayPropertyDescriptor.
  /// </summary>
  public class ArrayPropertyDescriptor : PropertyDescriptor
  {
    private string m_Name;
    private Type m_Type;
    private int m_Index;

    /// <summary>
    /// Constructor for ArrayPropertyDescriptor.
    /// </summary>
    /// <param name="name">The name of the descriptor.</param>
    /// <param name="type">The type of the descriptor.</param>
    /// <param name="index">The index of the descriptor.</param>
    public ArrayPropertyDescriptor(string name, Type type, int index) : base(name, null)
    {
      m_Name = name;
      m_Type = type;
      m_Index = index;
    }

    /// <summary>
    /// Gets the value of the descriptor.
    /// </summary>
    /// <param name="component">The component of the descriptor.</param>
    /// <returns>The value of the property.</returns>
    /// <exception cref="ArrayDataViewException">Could not get ArrayPropertyDescriptor value.</exception>
    public override object GetValue( object component )
    {
      try
      {
        // The component must be an ArrayRowView; any other object surfaces as
        // ArrayDataViewException.
        return ( ( ArrayRowView )component ).GetColumn( m_Index );
      }
      catch (Exception e)
      {
        throw new ArrayDataViewException(Resource.CouldNotGetPropertyValue, Resource.CouldNotGetPropertyValueDebug, e);
      }
    }

    /// <summary>
    /// Sets the value of the descriptor.
    /// </summary>
    /// <param name="component">The component of the descriptor.</param>
    /// <param name="value">The value of the property.</param>
    /// <exception cref="ArrayDataViewException">Could not set ArrayPropertyDescriptor value.</exception>
    public override void SetValue( object component, object value )
    {
      try
      {
        ( ( ArrayRowView )component ).SetColumnValue( m_Index, value );
      }
      catch (Exception e)
      {
        throw new ArrayDataViewException(Resource.CouldNotSetPropertyValue, Resource.CouldNotSetPropertyValueDebug, e);
      }
    }
    
    /// <summary>
    /// Determines whether the value of the descriptor can be reset.
    /// </summary>
    /// <param name="component">The component of the descriptor.</param>
    /// <returns>false</returns>
    public override bool CanResetValue( object component )
    {
      return false;
    }
    
    /// <summary>
    /// Resets the value of the descriptor.
    /// </summary>
    /// <param name="component">The component of the descriptor.</param>
    public override void ResetValue( object component )
    {
    }
    
    /// <summary>
    /// Determines whilst to serialize the value of the descriptor.
    /// </summary>
    /// <param name="component">The component of the descriptor.</param>
    /// <returns>false</returns>
    public override bool ShouldSerializeValue( object component )
    {
      return false;
    }

    /// <summary>
    /// Gets associated data for Array.
    /// </summary>
    public override Type ComponentType
    {
      get {return typeof( ArrayRowView );}
    }

    /// <summary>
    /// Gets the component display name for the array.
    /// </summary>
    public override string DisplayName
    {
      get { return m_Name; }
    }

    /// <summary>
    /// Is the array read-only?
    /// </summary>
    public override bool IsReadOnly
    {
      get
      {
        return false;
      }
    }
    
    /// <summary>
    /// Gets the type of the array.
    /// </summary>
    public override Type PropertyType
    {
      get
      {
        return m_Type;
      }
    }
  }


}
