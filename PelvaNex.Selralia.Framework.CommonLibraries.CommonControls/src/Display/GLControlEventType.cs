namespace PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display
{
#region Public Enumerations

	/// <summary>
	/// This enumeration lists the various types of mouse and keyboard events that can be sent to the
	/// <see cref="PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display.GLControlEventArgs"/> class.
	/// </summary>
	public enum GLControlEventType
	{
		/// <summary>
		/// Enumeration value indicating the <see cref="System.Windows.Forms.MouseEventArgs">mouse down</see> event.
		/// </summary>
		GLMouseDown = 0,

		/// <summary>
		/// Enumeration value indicating the <see cref="System.Windows.Forms.MouseEventArgs">mouse move</see> event.
		/// </summary>
		GLMouseMove = 1,

		/// <summary>
		/// Enumeration value indicating the <see cref="System.Windows.Forms.MouseEventArgs">mouse up</see> event.
		/// </summary>
		GLMouseUp = 2,

		/// <summary>
		/// Enumeration value indicating the <see cref="System.Windows.Forms.MouseEventArgs">mouse leave</see> event.
		/// </summary>
		GLMouseLeave = 3,

		/// <summary>
		/// Enumeration value indicating the <see cref="System.Windows.Forms.MouseEventArgs">mouse double click</see>
		/// event.
		/// </summary>
		GLMouseDoubleClick = 4,

		/// <summary>
		/// Enumeration value indicating the <see cref="System.Windows.Forms.KeyEventArgs">key down</see> event.
		/// </summary>
		GLKeyDown = 5
	}

#endregion
}
