/*
 * Drives the Options dialog through its own controls and checks that what it saves reaches the
 * database, the config items and the open song's HTML. Each test starts the program on an empty
 * home folder and opens the dialog through the menu or GlobalUtils.ShowOptionsForm. It hands the
 * work to WhileOpen, which runs it from a timer while the modal dialog is showing. Checks made
 * after the dialog closes read Common.songData, so they see only what the dialog's Save or Apply
 * wrote.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using alraFen.liveChord.Classes;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Data;
using alraFen.liveChord.UI.Forms;
using Xunit;

namespace liveChord.Tests
{
    /// <summary>
    /// Tools > Options: the modal dialog is worked from a timer while it is open, then closed by
    /// its own buttons (or cancelled if the work failed).
    /// </summary>
    public class OptionsTests
    {
        /// <summary>
        /// Searches all nested controls, not just direct children, and takes the first match. A
        /// missing name throws IndexOutOfRangeException, and a control of another type throws
        /// InvalidCastException.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// open must block until the dialog closes, and the tick handler looks for the form in
        /// Common.OptionsForm, which is cleared first so a form from an earlier test is not picked
        /// up. The timer stops before use runs, so the work happens once. The finally cancels a
        /// dialog the work left open, as after Apply, so open can return. An exception from use is
        /// kept and rethrown, wrapped, only after the form is disposed and Common.OptionsForm is
        /// cleared again.
        /// </summary>
        static void WhileOpen(Action open, Action<SettingsForm> use)
        {
            Exception failure = null;
            Common.OptionsForm = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                SettingsForm settings = Common.OptionsForm as SettingsForm;
                // The timer can tick before the dialog exists or is shown; those ticks are ignored
                // and the timer keeps running.
                if (settings == null || !settings.Visible) return;
                timer.Stop();
                try { use(settings); }
                catch (Exception ex) { failure = ex; }
                finally { if (settings.Visible) settings.DialogResult = DialogResult.Cancel; }
            };
            timer.Start();
            open();
            timer.Dispose();
            Common.OptionsForm.Dispose();
            Common.OptionsForm = null;
            if (failure != null) throw new Exception("Options", failure);
        }

        static void Select(SettingsForm settings, string propertyName)
        {
            TreeView tree = Find<TreeView>(settings, "tvOptions");
            // Single throws unless exactly one node under Properties has this exact text.
            tree.SelectedNode = tree.Nodes["Properties"].Nodes.Cast<TreeNode>().Single(n => n.Text == propertyName);
        }

        [Fact]
        public void NewChordColourAndSectionTagAreStoredAndRedrawTheOpenSong()
        {
            TestData.StartOnEmptyHome();
            // Example: ToArgb gives 0xFF123456, which is stored as the string -15584170, and the
            // song page shows it as #123456.
            Color colour = Color.FromArgb(0x12, 0x34, 0x56);

            using (MainForm form = new MainForm())
            {
                form.SearchLibrary("lent Nig");
                // The search must list exactly one song; GetSong then loads that song by its ID
                // before it is shown.
                form.ShowSong(Common.songData.GetSong(((ListBox)form.Controls.Find("lbSongs", true)[0]).Items.Cast<Song>().Single().SongID));
                ToolStripMenuItem tools = (ToolStripMenuItem)((MenuStrip)form.Controls.Find("menuStrip1", true)[0]).Items["mnuTools"];
                ToolStripItem options = tools.DropDownItems["mnuOptions"];

                WhileOpen(options.PerformClick, settings =>
                {
                    Select(settings, "Presentation");
                    Find<DevExpress.XtraEditors.ColorEdit>(settings, "ceChordColor").Color = colour;
                    // Leaving the page for its category saves it; Save then closes the dialog.
                    TreeView tree = Find<TreeView>(settings, "tvOptions");
                    tree.SelectedNode = tree.Nodes["Properties"];
                    Find<Button>(settings, "btnSave").PerformClick();
                    Assert.Equal(DialogResult.OK, settings.DialogResult);
                });
                // A typed start tag alone marks the page edited; the sample's {soblk:VERSE 1: } no longer starts a section.
                WhileOpen(options.PerformClick, settings =>
                {
                    Select(settings, "Music");
                    DataGridView sections = Find<DataGridView>(settings, "dgvSongSections");
                    sections.Rows.Cast<DataGridViewRow>().Single(r => "VERSE".Equals(r.Cells["colKeyWordName"].Value)).Cells["colKeyWordStartValue"].Value = "sov";
                    Find<Button>(settings, "btnSave").PerformClick();
                });

                ConfigItem stored = Common.songData.GetConfigItems().Single(c => c.ConfigItemName == "ChordColor");
                Assert.Equal(colour.ToArgb().ToString(), stored.ConfigItemValue);
                string html = ((WebBrowser)form.Controls.Find("songBrowser", true)[0]).DocumentText;
                Assert.Contains("color: #123456", html);
                Assert.DoesNotContain("VERSE 1:", html);
                // Opening Options logged no application error.
                Assert.DoesNotContain("error", File.ReadAllText(Common.logFile));
            }
        }

        [Fact]
        public void TimingAddedInMusicIsStoredByApply()
        {
            TestData.StartOnEmptyHome();

            // Opens directly on the Music page. Apply leaves the dialog open, so WhileOpen's
            // finally cancels it after Apply has stored the row.
            WhileOpen(() => GlobalUtils.ShowOptionsForm("Properties", "Music", null), settings =>
            {
                BindingSource timings = (BindingSource)Find<DataGridView>(settings, "dgvSongTimings").DataSource;
                DataRowView row = (DataRowView)timings.AddNew();
                row["TimingName"] = "5/4";
                // EndEdit commits the new row to its table, so it is no longer pending when Apply
                // runs.
                row.EndEdit();
                Find<Button>(settings, "btnApply").PerformClick();
            });

            Assert.Contains(Common.songData.Timings, t => t.TimingName == "5/4");
        }

        [Fact]
        public void ThemeDeletedWithTheDeleteButtonIsGoneAfterSave()
        {
            TestData.StartOnEmptyHome();
            // Answers the page's question with Yes.
            Timer yes = new Timer { Interval = 100 };
            // Every tick sets Yes on each open MessageBoxForm, which closes it.
            yes.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) f.DialogResult = DialogResult.Yes; };

            WhileOpen(() => GlobalUtils.ShowOptionsForm("Properties", "Categories/Attributes", "tpSetListThemes", null), settings =>
            {
                DataGridView themes = Find<DataGridView>(settings, "dgvSetListThemes");
                themes.CurrentCell = themes.Rows.Cast<DataGridViewRow>().Single(r => "Easter".Equals(r.Cells["colAgendaThemeName"].Value)).Cells["colAgendaThemeName"];
                // The timer runs only around the delete click, so it answers only the question
                // that click raises.
                yes.Start();
                Find<Button>(settings, "btnDeleteTheme").PerformClick();
                yes.Stop();
                Find<Button>(settings, "btnSave").PerformClick();
            });

            Assert.DoesNotContain(Common.songData.AgendaThemes, t => t.AgendaThemeName == "Easter");
        }

        [Fact]
        public void DefaultGenresComeBackAfterTheyWereDeleted()
        {
            TestData.StartOnEmptyHome();
            // Reads the GenreName of every row that the grid's BindingSource lists, in list order.
            Func<DataGridView, string[]> names = grid => ((BindingSource)grid.DataSource).Cast<DataRowView>().Select(r => r["GenreName"].ToString()).ToArray();

            WhileOpen(() => GlobalUtils.ShowOptionsForm("Properties", "Categories/Attributes", "tpGenres", null), settings =>
            {
                // The fourth argument to ShowOptionsForm picks the tab that is shown first.
                Assert.Equal("tpGenres", Find<DevExpress.XtraTab.XtraTabControl>(settings, "xtraTabControl1").SelectedTabPage.Name);
                BindingSource genres = (BindingSource)Find<DataGridView>(settings, "dgvGenres").DataSource;
                ((DataRowView)genres[genres.Find("GenreName", "Rock")]).Delete();
                Find<Button>(settings, "btnApply").PerformClick();
            });
            Assert.DoesNotContain(Common.songData.Genres, g => g.GenreName == "Rock");

            // What the tab's Defaults button does once the question is answered with Yes.
            Assert.True(DB_Result.ValidateResult(Common.songData.RestoreDefaultGenres()) > 0);
            WhileOpen(() => GlobalUtils.ShowOptionsForm("Properties", "Categories/Attributes", "tpGenres", null), settings =>
            {
                // The new dialog loads the genres again, so Rock in its grid comes from the
                // database.
                Assert.Contains("Rock", names(Find<DataGridView>(settings, "dgvGenres")));
            });
        }
    }
}
