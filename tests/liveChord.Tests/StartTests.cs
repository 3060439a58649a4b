/*
 * Starts the program on an empty home folder, opens the sample song in the main form and checks
 * the HTML it draws. Both tests share OpenSample, which searches the library for part of the
 * sample's title, loads the single match by ID and returns the form's current song. Html reads the
 * song browser's page text.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.UI.Forms;
using Xunit;

namespace liveChord.Tests
{
    public class StartTests
    {
        static ListBox Library(MainForm form)
        {
            return (ListBox)form.Controls.Find("lbSongs", true)[0];
        }

        static Song OpenSample(MainForm form)
        {
            form.SearchLibrary("lent Nig");
            // Single fails the test unless the search lists exactly one song.
            Song found = Library(form).Items.Cast<Song>().Single();
            form.ShowSong(Common.songData.GetSong(found.SongID));
            return form.CurrentSong;
        }

        static string Html(MainForm form)
        {
            return ((WebBrowser)form.Controls.Find("songBrowser", true)[0]).DocumentText;
        }

        [Fact]
        public void FirstStartCreatesDatabaseAndOpensSampleSong()
        {
            TestData.StartOnEmptyHome();
            Assert.True(File.Exists(Common.DBPath));

            using (MainForm form = new MainForm())
            {
                Assert.Equal("Silent Night", OpenSample(form).Title);
                Assert.Contains(">F#m<", Html(form));

                form.SearchLibrary("No such song");
                Assert.Empty(Library(form).Items);
            }
        }

        [Fact]
        public void OpenSongIsTransposedToAKeyAndToNashvilleNumbers()
        {
            TestData.StartOnEmptyHome();

            using (MainForm form = new MainForm())
            {
                OpenSample(form);

                // F#m showing as 6m under NN means the chords are counted from A. The key B
                // therefore raises each chord by two semitones, so F#m becomes G#m.
                form.SetSongKey("B");
                Assert.Contains(">G#m<", Html(form));
                Assert.DoesNotContain(">F#m<", Html(form));

                form.SetSongKey("NN");
                Assert.Contains(">6m<", Html(form));
                Assert.Contains(">5sus<", Html(form));
                Assert.DoesNotContain(">G#m<", Html(form));

                // A key that no scale holds, such as a chart's minor key, leaves the chords as written.
                form.CurrentSong.SongKey = "Am";
                form.SetSongKey("G");
                Assert.Contains(">F#m<", Html(form));
            }
        }
    }
}
