/*
 * Lets the user edit four lookup lists, namely song attributes, set list themes, genres and
 * attachment types, each in its own grid on a tab page. On Load, each list is fetched from
 * Common.songData as a BindingSource, a DataTable and a SQLiteDataAdapter. The BindingSource is
 * bound to the grid, and the table and adapter are kept in fields. Cell edits and row deletes only
 * change the DataTable until that adapter's Update writes them, either when the grid loses focus
 * (Validating) or when SaveSettings runs. The processEvents flag and the IsDirty setter together
 * decide when PropertyEdited fires, so loading and rebinding stay silent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

using alraFen.liveChord.liveLib;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Data;

namespace alraFen.liveChord.UI.Controls.Properties {
	public partial class CategoryProperties : UserControl, IPropertyEditor {
		/// <summary>
		/// Starts false, so any IsDirty = true before the first populate finishes raises no
		/// PropertyEdited.
		/// </summary>
		bool processEvents = false;
		bool isDirty = false;
		/// <summary>
		/// Holds the most recently constructed instance; each constructor call overwrites it.
		/// </summary>
		static CategoryProperties instance = null;

		/// <summary>
		/// Each adapter/table pair is filled by its Populate method and used together by
		/// SaveSettings and the grid's Validating handler; either one being null skips that list.
		/// </summary>
		SQLiteDataAdapter songAttributeDataAdapter = null;
		DataTable songAttributeDataTable = null;
		SQLiteDataAdapter agendaThemesDataAdapter = null;
		DataTable agendaThemesDataTable = null;
		SQLiteDataAdapter genresDataAdapter = null;
		DataTable genresDataTable = null;
		SQLiteDataAdapter attachmentTypesDataAdapter = null;
		DataTable attachmentTypesDataTable = null;

		/// <summary>
		/// Only the grids are prepared here; the database is first read in the Load handler,
		/// through PopulateControl.
		/// </summary>
		public CategoryProperties() {
			InitializeComponent();

			SetupTheGrid();

			instance = this;
		}

		void SetupTheGrid() {
			// With AutoGenerateColumns off, binding fills the designer columns by their
			// DataPropertyName instead of adding a column for every DataTable column.
			dgvSongAttributes.AutoGenerateColumns = false;
			dgvAttachmentTypes.AutoGenerateColumns = false;
			dgvGenres.AutoGenerateColumns = false;
			dgvSetListThemes.AutoGenerateColumns = false;
			GridEdits.EndNewRowEdits(dgvSongAttributes);
			GridEdits.EndNewRowEdits(dgvAttachmentTypes);
			GridEdits.EndNewRowEdits(dgvGenres);
			GridEdits.EndNewRowEdits(dgvSetListThemes);
		}

		void PopulateControl() {
			// Each Populate call below also sets processEvents true at its end, so the flag is
			// briefly true between calls; that is harmless because they only set IsDirty to false,
			// which never notifies.
			processEvents = false;
			
			PopulateSongAttributes();
			PopulateAgendaThemes();
			PopulateGenres();
			PopulateAttachmentTypes();

			this.IsDirty = false;
			
			processEvents = true;
		}

		/// <summary>
		/// Rebinds dgvSongAttributes to a fresh load from the database; any unsaved changes held in
		/// the previous DataTable are dropped with it.
		/// </summary>
		void PopulateSongAttributes() {
			processEvents = false;

			DB_Result result = Common.songData.GetBindableSongAttributes();
			// Binding happens only when ValidateResult gives 3; otherwise the grid keeps its old
			// source and no message is shown.
			if (DB_Result.ValidateResult(result) == 3) {
				BindingSource bs = result.Results[0] as BindingSource;
				if (bs != null) {
					// The table field is replaced before the adapter cast is checked, so if the
					// adapter cast fails the fields hold a new table and a null adapter, and
					// SaveSettings and Validating then skip this list.
					songAttributeDataTable = result.Results[1] as DataTable;
					if (songAttributeDataTable != null) {
						songAttributeDataAdapter = result.Results[2] as SQLiteDataAdapter;
						if (songAttributeDataAdapter != null) {
							dgvSongAttributes.DataSource = bs;
						}
					}
				}
			}

			// This clears dirtiness for the whole control, not just this list.
			this.IsDirty = false;
			processEvents = true;
		}

		/// <summary>
		/// Same steps as PopulateSongAttributes, applied to dgvSetListThemes and its table and
		/// adapter fields.
		/// </summary>
		void PopulateAgendaThemes() {
			processEvents = false;

			DB_Result result = Common.songData.GetBindableAgendaThemes();
			if (DB_Result.ValidateResult(result) == 3) {
				BindingSource bs = result.Results[0] as BindingSource;
				if (bs != null) {
					agendaThemesDataTable = result.Results[1] as DataTable;
					if (agendaThemesDataTable != null) {
						agendaThemesDataAdapter = result.Results[2] as SQLiteDataAdapter;
						if (agendaThemesDataAdapter != null) {
							dgvSetListThemes.DataSource = bs;
						}
					}
				}
			}

			this.IsDirty = false;
			processEvents = true;
		}

		/// <summary>
		/// Same steps as PopulateSongAttributes, applied to dgvGenres.
		/// </summary>
		void PopulateGenres() {
			processEvents = false;

			DB_Result result = Common.songData.GetBindableGenres();
			if (DB_Result.ValidateResult(result) == 3) {
				BindingSource bs = result.Results[0] as BindingSource;
				if (bs != null) {
					genresDataTable = result.Results[1] as DataTable;
					if (genresDataTable != null) {
						genresDataAdapter = result.Results[2] as SQLiteDataAdapter;
						if (genresDataAdapter != null) {
							dgvGenres.DataSource = bs;
						}
					}
				}
			}

			this.IsDirty = false;
			processEvents = true;
		}

		/// <summary>
		/// Same steps as PopulateSongAttributes, applied to dgvAttachmentTypes.
		/// </summary>
		void PopulateAttachmentTypes() {
			processEvents = false;

			DB_Result result = Common.songData.GetBindableAttachmentTypes();
			if (DB_Result.ValidateResult(result) == 3) {
				BindingSource bs = result.Results[0] as BindingSource;
				if (bs != null) {
					attachmentTypesDataTable = result.Results[1] as DataTable;
					if (attachmentTypesDataTable != null) {
						attachmentTypesDataAdapter = result.Results[2] as SQLiteDataAdapter;
						if (attachmentTypesDataAdapter != null) {
							dgvAttachmentTypes.DataSource = bs;
						}
					}
				}
			}

			this.IsDirty = false;
			processEvents = true;
		}

		bool ValidateForm() {
			bool isValid = true;

			return isValid;
		}

		void RemoveSelectedSongAttribute() {
			// A row with uncommitted cell edits, the new-row placeholder, or no current row all
			// lead to the "No row was selected" message.
			if (dgvSongAttributes.CurrentRow != null && !dgvSongAttributes.CurrentRow.IsNewRow && !dgvSongAttributes.IsCurrentRowDirty) {
				// The cell is looked up by the designer column Name, so renaming the column makes
				// this indexer throw outside the try block.
				string songAttribute = Utils.getStringValue(dgvSongAttributes.CurrentRow.Cells["colSongAttributeName"].Value);
				// A row with an empty name is left alone with no message.
				if (!string.IsNullOrEmpty(songAttribute)) {
					if (MessageBox.Show("Remove the Song Attribute: " + songAttribute + " from the list?", "Remove Song Attribute",
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						try {
							// Discards any cell edit in progress so it is not committed onto the
							// row being deleted.
							dgvSongAttributes.CancelEdit();
							// The row disappears from the grid here; the database sees it on the
							// next adapter Update, from Validating or SaveSettings, which Save
							// runs once the page is dirty.
							DataRowView row = (DataRowView)dgvSongAttributes.CurrentRow.DataBoundItem;
							// Moves the grid off the row before its bound item is deleted, so the
							// deleted row is no longer the current one.
							dgvSongAttributes.CurrentCell = null;
							// On a row loaded from the database, Delete marks it Deleted and the
							// next Update issues a delete; on a row added since the last Update,
							// the row is dropped from the table and nothing reaches the database.
							row.Delete();
							this.IsDirty = true;
						}
						catch (Exception ex) {
							Logger.WriteToLog(ex);
							MessageBox.Show("An error occurred while removing the Song Attribute." + Environment.NewLine
									 + "More information may be available in the application log located at: " + Environment.NewLine
									 + Common.logFile + ".", "Delete Song Attribute", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						}
					}
				}
			}
			else {
				MessageBox.Show("No row was selected to delete.", "Delete Song Attribute", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Same checks and steps as RemoveSelectedSongAttribute, on the themes grid.
		/// </summary>
		void RemoveSelectedSetListTheme() {
			if (dgvSetListThemes.CurrentRow != null && !dgvSetListThemes.CurrentRow.IsNewRow && !dgvSetListThemes.IsCurrentRowDirty) {
				string agendaTheme = Utils.getStringValue(dgvSetListThemes.CurrentRow.Cells["colAgendaThemeName"].Value);
				if (!string.IsNullOrEmpty(agendaTheme)) {
					if (MessageBox.Show("Remove Theme: " + agendaTheme + " from the list?", "Remove Theme",
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						try {
							dgvSetListThemes.CancelEdit();
							DataRowView row = (DataRowView)dgvSetListThemes.CurrentRow.DataBoundItem;
							dgvSetListThemes.CurrentCell = null;
							row.Delete();
							this.IsDirty = true;
						}
						catch (Exception ex) {
							Logger.WriteToLog(ex);
							MessageBox.Show("An error occurred while removing the Theme." + Environment.NewLine
									 + "More information may be available in the application log located at: " + Environment.NewLine
									 + Common.logFile + ".", "Delete Theme", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						}
					}
				}
			}
			else {
				MessageBox.Show("No row was selected to delete.", "Delete Theme", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Same checks and steps as RemoveSelectedSongAttribute, on the genres grid.
		/// </summary>
		void RemoveSelectedGenre() {
			if (dgvGenres.CurrentRow != null && !dgvGenres.CurrentRow.IsNewRow && !dgvGenres.IsCurrentRowDirty) {
				string genre = Utils.getStringValue(dgvGenres.CurrentRow.Cells["colGenreName"].Value);
				if (!string.IsNullOrEmpty(genre)) {
					if (MessageBox.Show("Remove Genre: " + genre + " from the list?", "Remove Genre",
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						try {
							dgvGenres.CancelEdit();
							DataRowView row = (DataRowView)dgvGenres.CurrentRow.DataBoundItem;
							dgvGenres.CurrentCell = null;
							row.Delete();
							this.IsDirty = true;
						}
						catch (Exception ex) {
							Logger.WriteToLog(ex);
							MessageBox.Show("An error occurred while removing the Genre." + Environment.NewLine
									 + "More information may be available in the application log located at: " + Environment.NewLine
									 + Common.logFile + ".", "Delete Genre", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						}
					}
				}
			}
			else {
				MessageBox.Show("No row was selected to delete.", "Delete Genre", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Same checks and steps as RemoveSelectedSongAttribute, on the attachment types grid.
		/// </summary>
		void RemoveSelectedAttachmentType() {
			if (dgvAttachmentTypes.CurrentRow != null && !dgvAttachmentTypes.CurrentRow.IsNewRow && !dgvAttachmentTypes.IsCurrentRowDirty) {
				string type = Utils.getStringValue(dgvAttachmentTypes.CurrentRow.Cells["colSongAttachmentTypeName"].Value);
				if (!string.IsNullOrEmpty(type)) {
					if (MessageBox.Show("Remove Attachment Type: " + type + " from the list?", "Remove Attachment Type",
							MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						try {
							dgvAttachmentTypes.CancelEdit();
							DataRowView row = (DataRowView)dgvAttachmentTypes.CurrentRow.DataBoundItem;
							dgvAttachmentTypes.CurrentCell = null;
							row.Delete();
							this.IsDirty = true;
						}
						catch (Exception ex) {
							Logger.WriteToLog(ex);
							MessageBox.Show("An error occurred while removing the Attachment Type." + Environment.NewLine
									 + "More information may be available in the application log located at: " + Environment.NewLine
									 + Common.logFile + ".", "Delete Attachment Type", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						}
					}
				}
			}
			else {
				MessageBox.Show("No row was selected to delete.", "Delete Attachment Type", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		#region IPropertyEditor Members
		private event PropertyEditedDelegate propertyEditedHandler;
		/// <summary>
		/// Explicit accessors over the private delegate, which the IsDirty setter invokes directly.
		/// </summary>
		public event PropertyEditedDelegate PropertyEdited {
			add {
				propertyEditedHandler += value;
			}
			remove {
				propertyEditedHandler -= value;
			}
		}	

		public string PropertyName {
			get {
				return "Categories/Attributes";
			}
		}

		public bool IsDirty {
			get {
				return isDirty;
			}
			set {
				isDirty = value;
				// Setting false never notifies, and setting true notifies again each time, even
				// when already dirty.
				if (isDirty) {
					if (processEvents) {
						// Only send notifications when processing events (edit mode) and not during the set up of the control.
						if (propertyEditedHandler != null) { propertyEditedHandler(this, new PropertyEditedEventArgs(PropertyName, Category)); }
					}
				}
			}
		}

		/// <summary>
		/// The last namespace segment is the category. For
		/// "alraFen.liveChord.UI.Controls.Properties" (length 41), the last '.' is at 30, so lidx
		/// = 31, ilen = 10 and the result is "Properties". With no dot, lidx is 0 and the whole
		/// namespace is returned.
		/// </summary>
		public string Category {
			get {
				// get the namespace for the current class.
				// e.g. alraFen.liveChord.UI.Controls.Properties
				Type controlType = this.GetType();
				int lidx = controlType.Namespace.LastIndexOf('.') + 1;
				int ilen = controlType.Namespace.Length - lidx;
				string category = controlType.Namespace.Substring(lidx, ilen);

				return category;
			}
		}

		/// <summary>
		/// Writes the four tables in this order: song attributes, themes, attachment types, genres.
		/// There is no try block, so an exception from Update stops the later writes and leaves
		/// IsDirty set.
		/// </summary>
		public bool SaveSettings() {
			bool success = true;

			if (songAttributeDataAdapter != null && songAttributeDataTable != null) {
				// Update sends each Added, Modified or Deleted row through the adapter's commands
				// and accepts the rows it writes, so a second call with no new edits writes
				// nothing.
				songAttributeDataAdapter.Update(songAttributeDataTable);
			}
			if (agendaThemesDataAdapter != null && agendaThemesDataTable != null) {
				agendaThemesDataAdapter.Update(agendaThemesDataTable);
			}
			if (attachmentTypesDataAdapter != null && attachmentTypesDataTable != null) {
				attachmentTypesDataAdapter.Update(attachmentTypesDataTable);
			}
			if (genresDataAdapter != null && genresDataTable != null) {
				genresDataAdapter.Update(genresDataTable);
			}
			
			success = true;

			IsDirty = false;

			return success;
		}

		/// <summary>
		/// Matches the tab page Name, not its caption: "tpGenres" selects the Genres tab, while
		/// "Genres" matches nothing and leaves the selection unchanged.
		/// </summary>
		public void SelectAttribute(string attribute) {
			if (string.IsNullOrEmpty(attribute)) { return; }

			if (xtraTabControl1.TabPages != null && xtraTabControl1.TabPages.Count > 0) {
				for (int i = 0; i < xtraTabControl1.TabPages.Count; i++) {
					if (xtraTabControl1.TabPages[i].Name == attribute) {
						xtraTabControl1.SelectedTabPage = xtraTabControl1.TabPages[i];
						return;
					}
				}
			}
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// The only caller of PopulateControl; each later reload of a single list comes from a
		/// Defaults button.
		/// </summary>
		private void CategoryProperties_Load(object sender, EventArgs e)
		{
			PopulateControl();
		}

		private void dgvSongAttribute_DataError(object sender, DataGridViewDataErrorEventArgs e) {
			// RowIndex and ColumnIndex are zero-based and count the hidden ID column, so a bad
			// value in the name cell of the first row reports row 0, column 1.
			MessageBox.Show("The data entered into row " + e.RowIndex + " column " + e.ColumnIndex + " in invalid.", 
				"Data error", MessageBoxButtons.OK, MessageBoxIcon.Stop);

			// suppress any exception from being thrown.
			e.Cancel = true;
		}
		
		private void dgvSetListThemes_DataError(object sender, DataGridViewDataErrorEventArgs e) {
			MessageBox.Show("The data entered into row " + e.RowIndex + " column " + e.ColumnIndex + " in invalid.",
				"Data error", MessageBoxButtons.OK, MessageBoxIcon.Stop);

			// suppress any exception from being thrown.
			e.Cancel = true;
		}

		private void dgvGenres_DataError(object sender, DataGridViewDataErrorEventArgs e) {
			MessageBox.Show("The data entered into row " + e.RowIndex + " column " + e.ColumnIndex + " in invalid.",
				"Data error", MessageBoxButtons.OK, MessageBoxIcon.Stop);

			// suppress any exception from being thrown.
			e.Cancel = true;
		}

		private void dgvAttachmentTypes_DataError(object sender, DataGridViewDataErrorEventArgs e) {
			MessageBox.Show("The data entered into row " + e.RowIndex + " column " + e.ColumnIndex + " in invalid.",
				"Data error", MessageBoxButtons.OK, MessageBoxIcon.Stop);

			// suppress any exception from being thrown.
			e.Cancel = true;
		}

		/// <summary>
		/// Validating fires when the grid loses focus, so edits reach the database here without
		/// waiting for SaveSettings. Failures are only logged, e.Cancel stays false so focus still
		/// moves, and IsDirty is left unchanged.
		/// </summary>
		private void dgvSongAttribute_Validating(object sender, CancelEventArgs e) {
			try {
				if (songAttributeDataAdapter != null && songAttributeDataTable != null) {
					songAttributeDataAdapter.Update(songAttributeDataTable);
				}
			}
			catch(Exception ex) {
				Logger.WriteToLog(ex);
			}
		}

		private void dgvSetListThemes_Validating(object sender, CancelEventArgs e) {
			try {
				if (agendaThemesDataAdapter != null && agendaThemesDataTable != null) {
					agendaThemesDataAdapter.Update(agendaThemesDataTable);
				}
			}
			catch (Exception ex) {
				Logger.WriteToLog(ex);
			}
		}

		private void dgvGenres_Validating(object sender, CancelEventArgs e) {
			try {
				if (genresDataAdapter != null && genresDataTable != null) {
					genresDataAdapter.Update(genresDataTable);
				}
			}
			catch (Exception ex) {
				Logger.WriteToLog(ex);
			}
		}

		private void dgvAttachmentTypes_Validating(object sender, CancelEventArgs e) {
			try {
				if (attachmentTypesDataAdapter != null && attachmentTypesDataTable != null) {
					attachmentTypesDataAdapter.Update(attachmentTypesDataTable);
				}
			}
			catch (Exception ex) {
				Logger.WriteToLog(ex);
			}
		}

		/// <summary>
		/// After confirmation, asks the database to replace the song attributes with defaults, then
		/// reloads the grid from it.
		/// </summary>
		private void btnSongAttributeDefaults_Click(object sender, EventArgs e) {
			if (MessageBox.Show("Remove all Song Attributes and restore defaults?", "Restore defaults", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
					== DialogResult.Yes) {
				DB_Result result = Common.songData.RestoreDefaultSongAttributes();
				// Success here needs only ValidateResult above 0, while the reload that follows
				// binds only when it gives 3.
				if (DB_Result.ValidateResult(result) > 0) {
					// Reloading replaces the table and adapter fields, so unsaved edits to this
					// list are dropped, and IsDirty is cleared for the whole control.
					PopulateSongAttributes();
				}
				else {
					string message = "";
					// A non-null failed result supplies its own Comments as the message; only a
					// null result gets the fixed text.
					if (result != null) {
						message = result.Comments;
					}
					else {
						message = "Failed to restore the default Song Attributes." + Environment.NewLine + "No result was returned from the database.";
					}
					MessageBox.Show(message, "Restore Defaults", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}		
		}

		/// <summary>
		/// Same flow as btnSongAttributeDefaults_Click, for the set list themes.
		/// </summary>
		private void btnDefaultThemes_Click(object sender, EventArgs e) {
			if (MessageBox.Show("Remove all Themes and restore defaults?", "Restore defaults", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
					== DialogResult.Yes) {
				DB_Result result = Common.songData.RestoreDefaultAgendaThemes();
				if (DB_Result.ValidateResult(result) > 0) {
					PopulateAgendaThemes();
				}
				else {
					string message = "";
					if (result != null) {
						message = result.Comments;
					}
					else {
						message = "Failed to restore the default Set List Themes." + Environment.NewLine + "No result was returned from the database.";
					}
					MessageBox.Show(message, "Restore Defaults", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
		}

		/// <summary>
		/// Same flow as btnSongAttributeDefaults_Click, for the genres.
		/// </summary>
		private void btnDefaultGenres_Click(object sender, EventArgs e) {
			if (MessageBox.Show("Remove all Genres and restore defaults?", "Restore defaults", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
					== DialogResult.Yes) {
				DB_Result result = Common.songData.RestoreDefaultGenres();
				if (DB_Result.ValidateResult(result) > 0) {
					PopulateGenres();
				}
				else {
					string message = "";
					if (result != null) {
						message = result.Comments;
					}
					else {
						message = "Failed to restore the default Genres." + Environment.NewLine + "No result was returned from the database.";
					}
					MessageBox.Show(message, "Restore Defaults", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
		}

		/// <summary>
		/// Same flow as btnSongAttributeDefaults_Click, for the attachment types.
		/// </summary>
		private void btnDefaultAttachmentTypes_Click(object sender, EventArgs e) {
			if (MessageBox.Show("Remove all Attachment types and restore defaults?", "Restore defaults", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
					== DialogResult.Yes) {
				DB_Result result = Common.songData.RestoreDefaultSongAttachmentTypes();
				if (DB_Result.ValidateResult(result) > 0) {
					PopulateAttachmentTypes();
				}
				else {
					string message = "";
					if (result != null) {
						message = result.Comments;
					}
					else {
						message = "Failed to restore the default Attachment Types." + Environment.NewLine + "No result was returned from the database.";
					}
					MessageBox.Show(message, "Restore Defaults", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
		}

		/// <summary>
		/// The Delete buttons only forward to the matching Remove method, which does all checks and
		/// confirmation.
		/// </summary>
		private void btnDeleteSongAttribute_Click(object sender, EventArgs e) {
			RemoveSelectedSongAttribute();
		}

		private void btnDeleteTheme_Click(object sender, EventArgs e) {
			RemoveSelectedSetListTheme();
		}

		private void btnDeleteGenre_Click(object sender, EventArgs e) {
			RemoveSelectedGenre();
		}

		private void btnDeleteAttachmentType_Click(object sender, EventArgs e) {
			RemoveSelectedAttachmentType();
		}

		#endregion
	
	}
}
