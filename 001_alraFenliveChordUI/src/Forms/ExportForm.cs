/*
 * Runs a single song export in a modal dialog and reports its outcome. ShowDialogExport stores the
 * song and destination path, then shows the form. The Shown handler starts a BackgroundWorker
 * whose DoWork runs ExportSong off the UI thread, and ExportHelper reports progress through that
 * same worker. RunWorkerCompleted stores the result in _ioResult, shows its message, and either
 * reveals the log link on failure or relabels the buttons so OK opens the exported file. Callers
 * read the outcome through GetExportResult after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Classes.IO;
using alraFen.liveChord.UI.Controls;

namespace alraFen.liveChord.UI.Forms
    {
    public partial class ExportForm : System.Windows.Forms.Form
        {
        /// <summary>
        /// Set only in RunWorkerCompleted, so it stays null until the export worker has finished.
        /// </summary>
        private alraFen.liveChord.liveLib.Classes.IO.IOResult _ioResult = null;
        /// <summary>
        /// Destination file chosen by the caller; ExportSong writes to it and the OK handler opens
        /// it with its associated program.
        /// </summary>
        private string _destinationPath = null;
        private alraFen.liveChord.liveLib.Classes.Song _song = null;

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadTitleBar radTitleBar1;
        private alraFen.liveChord.UI.Controls.GlassButton btnOK;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private alraFen.liveChord.UI.Controls.GlassButton btnCancel;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblStatusMessage;
        private System.Windows.Forms.LinkLabel logLink;
        private System.Windows.Forms.Label lblTitle;
        private System.ComponentModel.BackgroundWorker bgwExporter;

        /// <summary>
        /// InitForm must follow InitializeComponent because it styles radTitleBar1, which the
        /// designer code creates.
        /// </summary>
        public ExportForm()
            {
            this.InitializeComponent();
            this.InitForm();
            } //end method New

        ~ExportForm()
            {
            } //end method Finalize

        //private methods
        //=============================================================================================================================

        private void InitForm()
            {
            // The caption is built from the application's product name, so the title bar follows
            // the assembly metadata.
            radTitleBar1.Caption = Application.ProductName + " - Export";

            this.radTitleBar1.ForeColor = Color.Silver;
            this.radTitleBar1.TitleBarElement.ForeColor = Color.Silver;
            this.radTitleBar1.TitleBarElement.CloseButton.ForeColor = Color.Silver;
            } //end method InitForm


        //public methods
        //=============================================================================================================================
        public alraFen.liveChord.liveLib.Classes.IO.IOResult GetExportResult()
            {
            // Returns null if the dialog closed before the export worker completed.
            return _ioResult;
            } //end method GetExportResult

        /// <summary>
        /// Stores the inputs for ExportSong and blocks until the dialog closes; the export itself
        /// starts from ExportForm_Shown.
        /// </summary>
        public DialogResult ShowDialogExport(alraFen.liveChord.liveLib.Classes.Song song, string filePath)
            {
            _destinationPath = filePath;
            _song = song;

            if (_song != null && !String.IsNullOrEmpty(_song.Title))
                {
                lblTitle.Text = "Exporting " + _song.Title + "...";
                }
            else
                {
                lblTitle.Text = "Exporting song...";
                }

            // The log file path is kept in the link's Tag; ShowLogLink and logLink_LinkClicked
            // both read it and check that the file exists before using it.
            logLink.Tag = Common.logFile;
            logLink.Visible = false;

            return this.ShowDialog();
            } //end method ShowDialogExport

        /// <summary>
        /// Runs on the worker thread, so it touches no controls and reports only through
        /// bgwExporter.ReportProgress. It always returns a new IOResult whose Successful stays
        /// false unless the exporter succeeds. Checks run in order: destination path, then song,
        /// then file type, and each failure sets its own message in Comments.
        /// </summary>
        private alraFen.liveChord.liveLib.Classes.IO.IOResult ExportSong()
            {
            alraFen.liveChord.liveLib.Classes.IO.IOResult ioResult = new alraFen.liveChord.liveLib.Classes.IO.IOResult();
            ioResult.Successful = false;

            if (!String.IsNullOrEmpty(_destinationPath))
                {
                if (_song != null)
                    {
                    // Lower-casing the extension makes the excluded-type lookup ignore case, so
                    // "Song.PDF" yields ".PDF", then ".pdf", then a lookup of ".pdf" in
                    // htExcludedFileTypes.
                    string fileExtension = Path.GetExtension(_destinationPath);
                    if (!String.IsNullOrEmpty(fileExtension)) { fileExtension = fileExtension.ToLower(); }

                    if (!Common.htExcludedFileTypes.ContainsKey(fileExtension))
                        {
                        // The worker is passed in so the export helper can report its own
                        // progress. The progress values this method reports come after the helper
                        // returns.
                        alraFen.liveChord.liveLib.Classes.IO.IOResult exportIOResult = ExportHelper.Export(_song, _destinationPath, true, bgwExporter);

                        // Marks 95% once the helper returns; 100% is reported only on success, so
                        // a failed export leaves the bar at 95.
                        bgwExporter.ReportProgress(95, ""); //percent completed

                        if (exportIOResult != null)
                            {
                            if (exportIOResult.Successful)
                                {
                                string comments = "";
                                if (!String.IsNullOrEmpty(_song.Title))
                                    {
                                    comments = _song.Title;
                                    }
                                else
                                    {
                                    comments = "Your song";
                                    }

                                // This message becomes the status text in RunWorkerCompleted; it
                                // says "Open" because the OK button is relabelled to that on
                                // success.
                                comments += " has been successfully exported." + Environment.NewLine + "Click Open to view the file now.";
                                ioResult.Comments = comments;
                                ioResult.Result = exportIOResult.Result;
                                ioResult.Successful = exportIOResult.Successful;
                                // The exported song is added to Results so the caller can retrieve
                                // it through GetExportResult.
                                ioResult.Results.Add(_song);

                                bgwExporter.ReportProgress(100, "Finished exporting song."); //percent completed
                                }
                            else
                                {
                                // Failures are logged so the View Log File link shown by
                                // ShowLogLink has something to show.
                                Logger.WriteToLog(exportIOResult.Comments + Environment.NewLine + exportIOResult.Result);
                                ioResult.Comments = exportIOResult.Comments;
                                ioResult.Result = exportIOResult.Result;
                                }
                            }
                        else
                            {
                            Logger.WriteToLog("The exporter returned no response.");
                            ioResult.Comments = "The exporter returned no response.";
                            }
                        }
                    else
                        {
                        ioResult.Comments = "Sorry.  liveChord cannot export your song to this file type.";
                        }
                    }
                else
                    {
                    ioResult.Comments = "No song provided to export.";
                    }
                }
            else
                {
                ioResult.Comments = "No destination file was provided.";
                }

            return ioResult;
            } //end method ExportSong

        /// <summary>
        /// Shows the link only when the Tag holds a path to a file that exists, and then adds a
        /// pointer to it to the status message.
        /// </summary>
        private void ShowLogLink()
            {
            if (!String.IsNullOrEmpty((logLink.Tag as string)) && File.Exists((logLink.Tag as string)))
                {
                logLink.Visible = true;
                lblStatusMessage.Text += Environment.NewLine + "More information may be available by clicking the View Log File link below.";
                }
            else
                {
                logLink.Visible = false;
                }
            } //end method ShowLogLink

        //control event handlers
        //=============================================================================================================================

        private void btnCancel_Click(object sender, EventArgs e)
            {
            this.DialogResult = DialogResult.Cancel;
            } //end method btnCancel_Click

        /// <summary>
        /// When the export succeeded and the file exists, OK acts as "Open". Otherwise it simply
        /// closes the dialog with an OK result.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
            {
            bool closeForm = true;
            
            if (_ioResult != null && _ioResult.Successful && !String.IsNullOrEmpty(_destinationPath) && File.Exists(_destinationPath))
                {
                //open file in external program
                try
                    {
                    // Process.Start with a file path uses the shell's file association, so the
                    // file opens in whatever program is registered for its extension.
                    System.Diagnostics.Process proc = System.Diagnostics.Process.Start(_destinationPath);
                    }
                catch (Exception ex)
                    {
                    // Keeps the dialog open after a launch failure so the user still sees the
                    // status and can retry or close.
                    closeForm = false;
                    Logger.WriteToLog(ex.Message + Environment.NewLine + ex.StackTrace);
                    MessageBox.Show("An error occurred while trying to open the file: " + Environment.NewLine + _destinationPath + ".",
                        "liveChord - Open File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
			
			if (closeForm)
				{
				this.DialogResult = DialogResult.OK;
				}
            } //end method btnOK_Click

        /// <summary>
        /// The result assigned to e.Result is passed to RunWorkerCompleted, which runs back on the
        /// UI thread.
        /// </summary>
        private void bgwExporter_DoWork(object sender, DoWorkEventArgs e)
            {
            string destinationPath = Utils.getStringValue(e.Argument);

            e.Result = ExportSong();
            } //end method bgwExporter_DoWork

        /// <summary>
        /// Raised on the UI thread, so it can update the progress bar and label directly. Each
        /// report replaces the status text instead of appending to it.
        /// </summary>
        private void bgwExporter_ProgressChanged(object sender, ProgressChangedEventArgs e)
            {
            progressBar1.Value = e.ProgressPercentage;
            lblStatusMessage.Text = Utils.getStringValue(e.UserState.ToString());
            } //end method bgwExporter_ProgressChanged

        private void bgwExporter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
            // The "as" cast yields null when the worker produced no IOResult. This can happen when
            // DoWork throws, because e.Result is then not set.
            _ioResult = e.Result as alraFen.liveChord.liveLib.Classes.IO.IOResult;
            if (_ioResult != null)
                {
                lblStatusMessage.Text = _ioResult.Comments;
                // A failure shows the log link; a success with an existing file switches the
                // buttons to Open and Close.
                if (!_ioResult.Successful)
                    {
                    ShowLogLink();
                    }
                else if (!String.IsNullOrEmpty(_destinationPath) && File.Exists(_destinationPath))
                    {
                    btnOK.Text = "Open";
                    btnCancel.Text = "Close";
                    }
                }
            else
                {
                lblStatusMessage.Text = "An error occurred while saving the song.";
                ShowLogLink();
                }

            _ioResult.ShowError = false;
            // OK stays disabled from the moment the form is shown until the worker completes. The
            // user therefore cannot use OK to open or confirm before a result exists.
            btnOK.Enabled = true;
            } //end method bgwExporter_RunWorkerCompleted

        /// <summary>
        /// Resets the controls each time the dialog is shown, then starts the export with the
        /// destination path as the worker argument.
        /// </summary>
        private void ExportForm_Shown(object sender, EventArgs e)
            {
            lblStatusMessage.Text = "";
            btnOK.Enabled = false;
            logLink.Visible = false;
            btnCancel.Text = "OK";
            btnCancel.Text = "Cancel";

            bgwExporter.RunWorkerAsync(_destinationPath);
            } //end method ExportForm_Shown

        private void btnCancel_Click_1(object sender, EventArgs e)
            {
            // CancelAsync only sets CancellationPending. The export stops early only if code that
            // polls that flag responds to it, but the dialog closes in either case.
            if (bgwExporter.IsBusy && !bgwExporter.CancellationPending)
                {
                bgwExporter.CancelAsync();
                bgwExporter.ReportProgress(0, "Cancelled...");
                }

            // Setting DialogResult on a modal form closes it and returns Cancel from
            // ShowDialogExport.
            this.DialogResult = DialogResult.Cancel;
            } //end method btnCancel_Click_1

        private void logLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {
            string filePath = logLink.Tag as string;
            // Checks that the log file exists before starting a process for it, so a missing or
            // moved log does nothing when clicked.
            if (!String.IsNullOrEmpty(filePath) && File.Exists(filePath))
                {
                System.Diagnostics.Process proc = System.Diagnostics.Process.Start(filePath);
                }
            } //end method logLink_LinkClicked

        protected override void Dispose(bool disposing)
            {
            // Disposes the designer's component container only when called from Dispose(), not
            // during finalization.
            if (disposing && components != null)
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            } //end method Dispose
        }
    } //end namespace alraFen.liveChord.UI.Forms
