namespace Ixtera.GARVEREN.Controls
{
	using System.Windows;
	using System.Windows.Controls;
	/// <summary>
	///   A <see cref="DataGrid" /> that will allow selection only adhering to following restrictions:
	///   <list type="bullet">
	///     <item>
	///       <description>It's not possible to mix <see cref="DataGridRow" /> and <see cref="DataGridCell" /> based selection.</description>
	///     </item>
	///     <item>
	///       <description>Deselection of the last cell of a row or the last row will revert to select the cell / row instead.</description>
	///     </item>
	///     <item>
	///       <description>Disabled or unfocusable cells cannot be selected (coming in <see cref="DataGridCell" />).</description>
	///     </item>
	///   </list>
	/// </summary>
	[System.Obsolete("Use Ixtera.GARVEREN.Controls.DataGrid instead. All functionality has been moved there.")]
	public class RestrictedSelectionDataGrid : DataGrid
	{
		public RestrictedSelectionDataGrid()
		{
		}
	}
}
