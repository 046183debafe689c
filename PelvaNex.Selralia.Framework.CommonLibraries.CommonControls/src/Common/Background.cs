namespace PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common
{
	#region Public Enumerations

		/// <summary>
		/// This enumeration contains the different types of gradient that can be displayed as the background of the
		/// <see cref="PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Graphics.GradientCtrl"/> class.
		/// </summary>
		public enum GradientType
		{
			/// <summary>
			/// Enumeration value indicating that a linearly interpolated gradient is used as the background for the
			/// <see cref="PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Graphics.GradientCtrl"/> class.
			/// </summary>
			Linear = 0,

			/// <summary>
			/// Enumeration value indicating that a standard background, i.e. there is no gradient, is used as the background for the
			/// <see cref="PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Graphics.GradientCtrl"/> class.
			/// </summary>
			None = 1,

			/// <summary>
			/// Enumeration value indicating that a radially interpolated gradient is used as the background for the
			/// <see cref="PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Graphics.GradientCtrl"/> class.
			/// </summary>
			Radial = 2
		}

		/// <summary>
		/// This enumeration lists the corners of the <see cref="PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Graphics.GradientCtrl"/> that
		/// may be rounded.
		/// </summary>
		public enum Corner
		{
			/// <summary>
			/// Enumeration value indicating that the top left corner of the
			/// <see cref="PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Graphics.GradientCtrl"/> is rounded.
			/// </summary>
			TopLeft = 0,

			/// <summary>
			/// Enumeration value indicating that the top right corner of the
			/// <see cref="PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Graphics.GradientCtrl"/> is rounded.
			/// </summary>
			TopRight = 1,

			/// <summary>
			/// Enumeration value indicating that the bottom left corner of the
			/// <see cref="PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Graphics.GradientCtrl"/> is rounded.
			/// </summary>
			BottomLeft = 2,

			/// <summary>
			/// Enumeration value indicating that the bottom right corner of the
			/// <see cref="PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Graphics.GradientCtrl"/> is rounded.
			/// </summary>
			BottomRight = 3
		}

	#endregion
}
