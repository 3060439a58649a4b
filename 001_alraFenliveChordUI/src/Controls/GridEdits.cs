using System.Data;
using System.Windows.Forms;

namespace alraFen.liveChord.UI.Controls {
	/// <summary>
	/// Kept outside the Properties namespace, because the Options form makes a page of every type
	/// there, and the closures of these handlers are types too.
	/// </summary>
	static class GridEdits {
		/// <summary>
		/// Mono's grid adds a row to the table when its new row is only visited, and it never ends
		/// the new row's edit when a value is typed. As on .NET, a typed value ends the edit, so the
		/// row reaches the table, and a row added without typing is taken out again once the grid
		/// has moved on.
		/// </summary>
		internal static void EndNewRowEdits(DataGridView grid) {
			bool typing = false;
			grid.CellValueChanged += delegate {
				typing = true;
				((BindingSource)grid.DataSource).EndEdit();
				typing = false;
			};
			grid.DataSourceChanged += delegate {
				((DataTable)((BindingSource)grid.DataSource).DataSource).RowChanged += (sender, e) => {
					if (e.Action == DataRowAction.Add && !typing) {
						grid.BeginInvoke((MethodInvoker)delegate {
							if (e.Row.RowState == DataRowState.Added) { e.Row.Table.Rows.Remove(e.Row); }
							((BindingSource)grid.DataSource).ResetBindings(false);
						});
					}
				};
			};
		}
	}
}
