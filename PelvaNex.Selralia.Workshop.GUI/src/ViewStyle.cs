namespace PelvaNex.Selralia.Workshop.GUI
{
#region Public Enumerations

	/// <summary>
	/// This enumeration lists the view styles in which a display window can show its parts.
	/// </summary>
	public enum ViewStyle
	{
		/// <summary>
		/// Enumeration value indicating that no view style is set.
		/// </summary>
		None = 0,

		/// <summary>
		/// Enumeration value indicating that the parts are shown shaded.
		/// </summary>
		Shaded = 1,

		/// <summary>
		/// Enumeration value indicating that the parts are shown shaded with their wire frame.
		/// </summary>
		ShadedAndWireframe = 2,

		/// <summary>
		/// Enumeration value indicating that the parts are shown shaded with their wire frame and silhouettes.
		/// </summary>
		ShadedWireframeAndSilhouettes = 3,

		/// <summary>
		/// Enumeration value indicating that only the wire frame of the parts is shown.
		/// </summary>
		Wireframe = 4,

		/// <summary>
		/// Enumeration value indicating that the wire frame and the silhouettes of the parts are shown.
		/// </summary>
		WireframeAndSilhouettes = 5,

		/// <summary>
		/// Enumeration value indicating that the wire frame of the parts is shown with its hidden lines.
		/// </summary>
		WireframeHidden = 6,

		/// <summary>
		/// Enumeration value indicating that the wire frame of the parts is shown with its hidden lines and silhouettes.
		/// </summary>
		WireframeHiddenAndSilhouettes = 7,

		/// <summary>
		/// Enumeration value indicating that only the silhouettes of the parts are shown.
		/// </summary>
		Silhouettes = 8,

		/// <summary>
		/// Enumeration value indicating that the parts are shown with hidden lines removed.
		/// </summary>
		Hidden = 9
	}

#endregion
}
