/*
 * Edits two lists, song timings and song sections, in grids bound to tables loaded through
 * Common.songData and written back to SQLite by data adapters. Load calls PopulateControl, which
 * fetches a binding source, table and adapter for each list and keeps the table and adapter in
 * fields. Each grid's Validating handler and SaveSettings push the table changes to the database
 * through Update. The processEvents flag and the IsDirty setter work together so that
 * PropertyEdited fires when a change marks the page dirty, but not while the grids are being
 * rebound. Delete buttons mark rows deleted in the tables, and Defaults buttons reset a list in
 * the database and rebind it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Data;
using System.Data.SQLite;

namespace alraFen.liveChord.UI.Controls.Properties
{
    public partial class MusicProperties : UserControl, IPropertyEditor
    {
        /// <summary>
        /// False while the grids are being bound, and until the first PopulateControl finishes;
        /// while it is false, setting IsDirty to true stores the flag but raises no PropertyEdited.
        /// </summary>
        bool processEvents;
        private bool isDirty;
        /// <summary>
        /// Set in the constructor, so it holds the most recently constructed control.
        /// </summary>
        private static MusicProperties instance;

        /// <summary>
        /// The adapter and table are used as a pair: every Update call here first checks that both
        /// are non-null.
        /// </summary>
        private SQLiteDataAdapter timingsDataAdapter;
        private DataTable timingsDataTable;

        private SQLiteDataAdapter sectionsDataAdapter;
        private DataTable sectionsDataTable;

        # region IPropertyEditor Members
        /// <summary>
        /// Raised from the IsDirty setter with PropertyName and Category.
        /// </summary>
        public event PropertyEditedDelegate PropertyEdited;

        public string PropertyName
        {
            get { return "Music"; }
        }

        public bool IsDirty
        {
            get { return isDirty; }
            // Every set to true while processEvents is on raises the event, even if the page is
            // already dirty; setting false never raises it.
            set
            {
                isDirty = value;
                if (isDirty && processEvents && PropertyEdited != null)
                {
                    //tell the property window to update it's tabpage header asterisk
                    PropertyEdited(this, new PropertyEditedEventArgs(PropertyName, Category));
                }
            }
        }


        public string Category
        {
            get
            {
                Type typ = this.GetType();
                // Returns the last namespace segment; for
                // "alraFen.liveChord.UI.Controls.Properties" start is 34 and the result is
                // "Properties". With no dot, LastIndexOf gives -1, start is 0 and the whole
                // namespace is returned.
                int start = typ.Namespace.LastIndexOf('.') + 1;
                int length = typ.Namespace.Length - start;
                string ns = typ.Namespace.Substring(start, length);
                return ns;
            }
        }

        /// <summary>
        /// Properties can save their settings at three times:
        /// 1) When the application is exiting, all open properties will be asked to save their settings
        /// 2) When the user clicks on a new node in the navigator.  The active siteMapTreeNode
        /// properties will be asked to save their settings
        /// 3) When the user clicks the close properties button
        /// </summary>
        /// <returns></returns>
        public bool SaveSettings()
        {
            bool rv = true;

            //Timings get saved
            if (timingsDataAdapter != null && timingsDataTable != null)
            {
                // If Update throws, the exception leaves SaveSettings before IsDirty is reset, so
                // the page stays dirty.
                timingsDataAdapter.Update(timingsDataTable);
            }

            //Sections get saved
            if (sectionsDataAdapter != null && sectionsDataTable != null)
            {
                sectionsDataAdapter.Update(sectionsDataTable);
            }

            rv = true;
            IsDirty = false;

            return rv;
        }

        public void SelectAttribute(string attribute)
        {
        }
        #endregion

        //This is the constructor for MusicProperties
        public MusicProperties()
        {
            InitializeComponent();

            // Initialize the UI.
            lblSongSectionExample.Text = "Example:   CHORUS       soc       eoc" + Environment.NewLine + Environment.NewLine +
                                            "The Start and End tags tell liveChord where each Section " +
                                            "begins and ends.  Each Song Section should have unique Start and End tags.";


            // Grid setup runs here, before Load binds any data.
            SetupTheGrid();

            instance = this;
        }

        private void SetupTheGrid()
        {
            // Columns come from the designer and are matched to table fields by DataPropertyName,
            // so only those columns appear.
            dgvSongTimings.AutoGenerateColumns = false;

            dgvSongSections.AutoGenerateColumns = false;

            GridEdits.EndNewRowEdits(dgvSongTimings);
            GridEdits.EndNewRowEdits(dgvSongSections);
            // An edited section marks the page edited, so Save also redraws the song with the new tags.
            dgvSongSections.CellValueChanged += delegate { this.IsDirty = true; };
        }

        /// <summary>
        /// This subroutine retrieves the data and populates the songTimings and songSections grids.
        /// </summary>
        private void PopulateControl()
        {
            // The two calls below each switch processEvents off and back on; setting it true here
            // last leaves it on once both lists are loaded.
            processEvents = false;

            // Null arguments make PopulateTimings fetch from the database itself.
            PopulateTimings(null, null, null);

            PopulateSections();

            IsDirty = false;

            processEvents = true;
        }
        

        /// <summary>
        /// With all three arguments supplied, binds them as given; if any one is null, the others
        /// are ignored and all three are loaded from GetBindableTimings.
        /// </summary>
        private void PopulateTimings(BindingSource bindingSource, DataTable dataTable, SQLiteDataAdapter dataAdapter)
        {
            processEvents = false;

            if (bindingSource == null || dataTable == null || dataAdapter == null)
            {
                DB_Result dbResult = Common.songData.GetBindableTimings();

                // Binds only when ValidateResult returns exactly 3; any other value leaves the
                // previous binding, table and adapter unchanged. Results are read by position: 0
                // is the binding source, 1 the table and 2 the adapter. An entry of another type
                // becomes null through the as cast, and a null table or adapter makes the save
                // paths skip Update.
                if (DB_Result.ValidateResult(dbResult) == 3)
                {
                    this.dgvSongTimings.DataSource = dbResult.Results[0] as BindingSource;
                    this.timingsDataTable = dbResult.Results[1] as DataTable;
                    this.timingsDataAdapter = dbResult.Results[2] as SQLiteDataAdapter;
                }
            }
            else
            {
                timingsDataAdapter = dataAdapter;
                timingsDataTable = dataTable;

                dgvSongTimings.DataSource = bindingSource;
            }

            IsDirty = false;

            processEvents = true;
        }

        private void PopulateSections()
        {
            processEvents = false;

            DB_Result dbResult = Common.songData.GetBindableKeyWords();

            // Here any positive ValidateResult is accepted, and each entry is checked in turn. The
            // fields are overwritten as each check passes, so a missing adapter leaves the new
            // table and a null adapter in the fields while the grid keeps its old data source.
            if (DB_Result.ValidateResult(dbResult) > 0)
            {
                BindingSource bindingSource = dbResult.Results[0] as BindingSource;

                if (bindingSource != null)
                {
                    this.sectionsDataTable = dbResult.Results[1] as DataTable;

                    if (sectionsDataTable != null)
                    {
                        this.sectionsDataAdapter = dbResult.Results[2] as SQLiteDataAdapter;

                        if (sectionsDataAdapter != null)
                        {
                            this.dgvSongSections.DataSource = bindingSource;
                        }
                    }
                }
            }

            IsDirty = false;

            processEvents = true;
        }


        private bool ValidateForm()
        {
            bool rv = true;

            return rv;
        }

        /// <summary>
        /// Remove the selected Timing in the List
        /// </summary>
        private void RemoveSelectedTiming()
        {
            // The grid's new-row placeholder has no bound row to delete, so it is treated as no
            // selection.
            if (dgvSongTimings.CurrentRow != null && dgvSongTimings.CurrentRow.IsNewRow == false)
            {
                string name = Utils.getStringValue(dgvSongTimings.CurrentRow.Cells["colTimingName"].Value);
                
                // A row whose name is empty is neither removed nor reported.
                if (String.IsNullOrEmpty(name) == false && MessageBox.Show("Remove the Timing: " + name + " from the list?", "Remove Timing",
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    try
                    {
                        // Discards an uncommitted cell edit before the row is deleted.
                        dgvSongTimings.CancelEdit();

                        // Removing a bound row only deletes it from the DataTable; the database
                        // row goes at the next Update, from Validating or SaveSettings, which
                        // Save runs once the page is dirty.
                        // With no current cell the grid does not step into its new row (an AddNew).
                        DataRowView row = (DataRowView)dgvSongTimings.CurrentRow.DataBoundItem;
                        dgvSongTimings.CurrentCell = null;
                        row.Delete();
                        this.IsDirty = true;
                    }
                    catch (Exception e)
                    {
                        Logger.WriteToLog(e);

                        MessageBox.Show("An error occurred while saving the Timing." + Environment.NewLine +
                                        "More information may be available in the application log located at: " + Environment.NewLine +
                                        Common.logFile + ".", "Delete Timing", MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }

                }
            }
            else
            {
                MessageBox.Show("No row was selected to delete.", "Delete Timing", MessageBoxButtons.OK,
                              MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Remove the selected Section in the List
        /// </summary>
        private void RemoveSelectedSection()
        {
            // Same rules as for timings: the new-row placeholder counts as no selection, and a row
            // with an empty name is skipped silently.
            if (dgvSongSections.CurrentRow != null && dgvSongSections.CurrentRow.IsNewRow == false)
            {
                string name = Utils.getStringValue(dgvSongSections.CurrentRow.Cells["colKeyWordName"].Value);

                if (String.IsNullOrEmpty(name) == false && MessageBox.Show("Remove Section: " + name + " from the list?", "Remove Section",
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    try
                    {
                        dgvSongSections.CancelEdit();

                        // As with timings, the row is only marked deleted in sectionsDataTable
                        // until the next Update writes it.
                        DataRowView row = (DataRowView)dgvSongSections.CurrentRow.DataBoundItem;
                        dgvSongSections.CurrentCell = null;
                        row.Delete();
                        this.IsDirty = true;
                    }
                    catch (Exception e)
                    {
                        Logger.WriteToLog(e);

                        MessageBox.Show("An error occurred while saving the Section." + Environment.NewLine +
                                        "More information may be available in the application log located at: " + Environment.NewLine +
                                        Common.logFile + ".", "Delete Section", MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }

                }
            }
            else
            {
                MessageBox.Show("No row was selected to delete.", "Delete Section", MessageBoxButtons.OK,
                              MessageBoxIcon.Information);
            }
        }
        # region Event Handlers

        private void MusicProperties_Load(object sender, EventArgs e)
        {
            // Data is bound when the control first loads, after the constructor has set up the
            // grids.
            PopulateControl();
        }

        private void dgvSongTimings_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // RowIndex and ColumnIndex are zero-based and include the hidden ID column, so a bad
            // value in the first row's Timing column is reported as row 0 column 1.
            MessageBox.Show("The data entered into row " + e.RowIndex + " column " + e.ColumnIndex + " in invalid.", "Data error", 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

            e.Cancel = true;
        }

        private void dgvSongTimings_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (timingsDataAdapter != null && timingsDataTable != null)
            {
                // Runs when the grid loses focus to a control that validates, so edits can reach
                // the database before SaveSettings; an exception from Update is not caught here.
                timingsDataAdapter.Update(timingsDataTable);
            }
        }


        private void dgvSongSections_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Here too the hidden ID column is index 0, so Section is reported as column 1 and
            // Start Tag as column 2.
            MessageBox.Show("The data entered into row " + e.RowIndex + " column " + e.ColumnIndex + " in invalid.", "Data error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

            e.Cancel = true;
        }

        private void dgvSongSections_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (sectionsDataAdapter != null && sectionsDataTable != null)
            {
                sectionsDataAdapter.Update(sectionsDataTable);

            }
        }

        private void btnSectionDefaults_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Remove all Key Words and restore defaults?", "Restore defaults",
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // The reset happens in the database. On success, PopulateSections rebinds to a
                // fresh table and adapter, so rows not yet written by Update stay only in the
                // discarded table.
                DB_Result dbResult = Common.songData.RestoreDefaultKeyWords();

                if (DB_Result.ValidateResult(dbResult) > 0)
                {
                    PopulateSections();
                }
                else
                {
                    string message = "";
                    
                    // A failed result shows its Comments; a null result gets the fixed text
                    // instead.
                    if (dbResult != null)
                    {
                        message = dbResult.Comments;
                    }
                    else
                    {
                        message = "Failed to restore the default key words." + Environment.NewLine +
                                    "No result was returned from the database.";
                    }
                    
                    MessageBox.Show(message, "Restore Defaults",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnTimingsDefaults_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Remove all Timings and restore defaults?", "Restore defaults",
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // Same flow as the section defaults; null arguments force PopulateTimings to
                // reload from the database, which also clears IsDirty.
                DB_Result dbResult = Common.songData.RestoreDefaultTimings();

                if (DB_Result.ValidateResult(dbResult) > 0)
                {
                    PopulateTimings(null, null, null);
                }
                else 
                {
                    string message = "";

                    if (dbResult != null)
                    {
                        message = dbResult.Comments;
                    }
                    else
                    {
                        message = "Failed to restore the default Timings." + Environment.NewLine +
                                    "No result was returned from the database.";
                    }

                    MessageBox.Show(message, "Restore Defaults",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnDeleteTiming_Click(object sender, EventArgs e)
        {
            RemoveSelectedTiming();
        }

        private void btnDeleteSection_Click(object sender, EventArgs e)
        {
            RemoveSelectedSection();
        }
        #endregion

    }
}
