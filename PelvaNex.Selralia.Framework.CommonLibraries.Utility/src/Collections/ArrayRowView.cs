using System;
using System.ComponentModel;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections
{

  /// <summary>
  /// Summary description for ArrayRowView.
  /// </summary>
  public class ArrayRowView : ICustomTypeDescriptor, IEditableObject, IDataErrorInfo
  {
    /// <summary>
    /// The row holds no data, only its owner and row index, so reads always reflect the current
    /// array.
    /// </summary>
    private ArrayDataView m_Owner;
    private int m_Index;
    private string m_Error = "";

    /// <summary>
    /// Constructor for ArrayRowView.
    /// </summary>
    public ArrayRowView( ArrayDataView owner, int index )
    {
      m_Owner = owner;
      m_Index = index;
    }

    #region IEditableObject Members

    /// <summary>
    /// Begins editing.
    /// </summary>
    public void BeginEdit()
    {
      // Nothing to do
    }

    /// <summary>
    /// Cancels the edit operation.
    /// </summary>
    public void CancelEdit()
    {
    }

    /// <summary>
    /// Ends the edit operation.
    /// </summary>
    public void EndEdit()
    {
      // Nothing to do
    }
    #endregion

    #region ICustomTypeDescriptor Members

    /// <summary>
    /// Gets the attributes for this instance.
    /// </summary>
    /// <returns>An AttributeCollection with the Attributes for this object.</returns>
    public AttributeCollection GetAttributes()
    {
      return AttributeCollection.Empty;
    }

    /// <summary>
    /// Gets the class name for this instance.
    /// </summary>
    /// <returns>The class name of the object.</returns>
    public string GetClassName()
    {
      return GetType().Name;
    }

    /// <summary>
    /// Gets the column at the specified index.
    /// </summary>
    /// <param name="index">The column index.</param>
    /// <returns>The value in the column of this row.</returns>
    public object GetColumn( int index )
    {
      // The row index comes first and the column index second, matching the array's dimensions.
      return m_Owner.Data.GetValue( m_Index, index );
    }

    /// <summary>
    /// Gets the name for this instance.
    /// </summary>
    /// <returns>The name of the object.</returns>
    public string GetComponentName()
    {
      return null;
    }

    /// <summary>
    /// Gets a type converter for this object.
    /// </summary>
    /// <returns>A TypeConverter that is the converter for this object.</returns>
    public TypeConverter GetConverter()
    {
      return null;
    }

    /// <summary>
    /// Gets the default event for this instance.
    /// </summary>
    /// <returns>An EventDescriptor that represents the default event for this object, or a null
    /// reference (Nothing in Visual Basic) if this object has no events.</returns>
    public EventDescriptor GetDefaultEvent()
    {
      return null;
    }

    /// <summary>
    /// Gets the default property for this instance.
    /// </summary>
    /// <returns>A PropertyDescriptor that represents the default property for this object, or a
    /// null reference (Nothing in Visual Basic) if this object has no properties.</returns>
    public PropertyDescriptor GetDefaultProperty()
    {
      return null;
    }

    /// <summary>
    /// Gets an editor for this object.
    /// </summary>
    /// <param name="editorBaseType">The base type of the editor.</param>
    /// <returns>An object of the type specified by editorBaseType that is the editor for this
    /// object.</returns>
    public object GetEditor( Type editorBaseType )
    {
      return null;
    }

    System.ComponentModel.EventDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetEvents()
    {
      return EventDescriptorCollection.Empty;
    }

    /// <summary>
    /// Gets the events collection for this instance of a component using the attribute array as
    /// a filter.
    /// </summary>
    /// <param name="attributes">The filter attributes.</param>
    /// <returns>A EventDescriptorCollection that represents the filtered events for this component
    /// instance.</returns>
    public EventDescriptorCollection GetEvents( Attribute[] attributes )
    {
      return EventDescriptorCollection.Empty;
    }

    System.ComponentModel.PropertyDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetProperties()
    {
      return GetProperties( null );
    }

    /// <summary>
    /// Gets the properties for this instance of a component.
    /// </summary>
    /// <param name="attributes">The filter attributes.</param>
    /// <returns>A PropertyDescriptorCollection that represents the properties for this component
    /// instance.</returns>
    /// <exception cref="ArrayDataViewException">Could not get row properties.</exception>
    public PropertyDescriptorCollection GetProperties( Attribute[] attributes )
    {
      try
      {
        int col_n = m_Owner.Data.GetLength( 1 );
        // Every column reports the array's element type. For example, a string[,] array shows
        // string columns.
        Type elemtype = m_Owner.Data.GetType().GetElementType();
        PropertyDescriptor[] ar = new PropertyDescriptor[ col_n ];

        for ( int i = 0; i < col_n; i++ )
        {
          // Uses ColumnNames, so the owner's default names are created on first use here as well.
          ar[ i ] = new ArrayPropertyDescriptor( m_Owner.ColumnNames[ i ], elemtype, i );
        }

        return new PropertyDescriptorCollection( ar );
      }
      catch ( Exception e )
      {
        throw new ArrayDataViewException( Resource.CouldNotGetRowProperties, Resource.CouldNotGetRowPropertiesDebug, e );
      }
    }

    /// <summary>
    /// Returns an object that contains the property described by the property descriptor.
    /// </summary>
    /// <param name="pd">A PropertyDescriptor that represents the property whose owner is to be found.</param>
    /// <returns>An Object that represents the owner of the specified property.</returns>
    public object GetPropertyOwner( PropertyDescriptor pd )
    {
      // Returns the whole view rather than this row.
      return m_Owner;
    }

    /// <summary>
    /// Sets the specified column value.
    /// </summary>
    /// <param name="index">The column index.</param>
    /// <param name="value">The value to set.</param>
    public void SetColumnValue( int index, object value )
    {
      try
      {
        // A value of the wrong type fails in Array.SetValue. The message is kept in Error rather
        // than thrown, so the grid can show it.
        m_Owner.Data.SetValue( value, m_Index, index );
      }
      catch ( Exception e )
      {
        m_Error = e.ToString();
      }
    }

    #endregion

    #region IDataErrorInfo Members

    /// <summary>
    /// Gets the last error that occurred while setting a value.
    /// </summary>
    public string Error
    {
      get
      {
        return m_Error;
      }
    }

    /// <summary>
    /// Gets the error for the specified column.
    /// </summary>
    public string this[ string columnName ]
    {
      get
      {
        // Errors are not tracked per column; only the row-level Error is kept.
        return "";
      }
    }

    #endregion
  }
}
