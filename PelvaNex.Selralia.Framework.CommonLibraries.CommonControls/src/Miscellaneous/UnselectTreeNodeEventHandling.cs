
namespace PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous
{
	#region Public Delegates

		/// <summary>
		/// This delegate allows the various events that can be raised by the <see cref="GraphicsTreeCtrl"/> to be bubbled upwards.
		/// </summary>
		/// <param name="e">The new <see cref="System.Windows.Forms.TreeViewEventArgs"/> which specify the node that has been selected, i.e. fired.</param>
		public delegate void UnselectTreeNodeEventHandler(System.Windows.Forms.TreeViewEventArgs e);

	#endregion
}
