namespace PelvaNex.Selralia.Workshop.GUI
{
#region Public Enumerations

	/// <summary>
	/// This enumeration lists the centres about which a display window rotates its view.
	/// </summary>
	public enum RotateMethod
	{
		/// <summary>
		/// Enumeration value indicating that the view rotates about the centre of the box of the displayed entities.
		/// </summary>
		RotateAroundEntityBox = 0,

		/// <summary>
		/// Enumeration value indicating that the view rotates about the centre of the view.
		/// </summary>
		RotateAroundViewCentre = 1,

		/// <summary>
		/// Enumeration value indicating that the view rotates about a point picked on the models.
		/// </summary>
		RotateAroundPickedPoint = 2
	}

#endregion
}
