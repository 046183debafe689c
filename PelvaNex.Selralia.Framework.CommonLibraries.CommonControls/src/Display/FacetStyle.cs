namespace PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display
{
#region Public Enumerations

	/// <summary>
	/// This enumeration list the various facet render styles that can be shown for a particular part.
	/// </summary>
	public enum FacetStyle
	{
		/// <summary>
		/// Enumeration value indicating that the facets for a part should be shaded.
		/// </summary>
		ShadedFacets = 0,

		/// <summary>
		/// Enumeration value indicating that the facets for a part should be shaded and have an edge wire frame.
		/// </summary>
		ShadedAndWireframeFacets = 1,

		/// <summary>
		/// Enumeration value indicating that the facets for a part should be shaded and have point markers.
		/// </summary>
		ShadedAndPointFacets = 2,

		/// <summary>
		/// Enumeration value indicating that the facets for a part should be flat, i.e. They contain no partial transparency.
		/// </summary>
		FlatFacets = 3,

		/// <summary>
		/// Enumeration value indicating that the facets for a part should be flat and have an edge wire frame.
		/// </summary>
		FlatAndWireframeFacets = 4,

		/// <summary>
		/// Enumeration value indicating that the facets for a part should be flat and have point markers.
		/// </summary>
		FlatAndPointFacets = 5,

		/// <summary>
		/// Enumeration value indicating that only the edge wire frame for a part should be visible.
		/// </summary>
		WireframeFacets = 6,

		/// <summary>
		/// Enumeration value indicating that only the point markers for a part should be visible.
		/// </summary>
		PointFacets = 7
	}

#endregion
}
