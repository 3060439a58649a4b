/*
 * Drives the song importers and exporters the way the main window does, then checks what reaches
 * the library. Export writes a song into a fresh test folder and Import reads a file back, each
 * with a progress-reporting worker. AddToLibrary passes the resulting IOResult to
 * MainForm.AddImportedSong and checks that the stored body matches. Each test first resets the
 * home folder with TestData.StartOnEmptyHome, so the song list starts from the same sample library
 * and counts such as 2 or 4 are predictable. Chart packages in the .lcc format are built with
 * ProductData by MakeChart before they are imported.
 */
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Classes.IO;
using alraFen.liveChord.liveLib.Data;
using alraFen.liveChord.UI.Forms;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace liveChord.Tests
{
    /// <summary>
    /// File > Import and File > Export as the main window runs them: ImportHelper/ExportHelper with
    /// a progress-reporting worker, then MainForm.AddImportedSong.
    /// </summary>
    public class ImportExportTests
    {
        /// <summary>
        /// Each call gets a new worker with WorkerReportsProgress set and no handlers attached, and
        /// the IOResult comes straight back from ImportHelper.Import.
        /// </summary>
        static IOResult Import(string path)
        {
            return ImportHelper.Import(path, new BackgroundWorker { WorkerReportsProgress = true });
        }

        static string Export(Song song, string fileName)
        {
            // Each export goes into a new folder from TestData.NewFolder, so a file never lands
            // beside one from an earlier export; across the tests, the file name's extension is
            // the only thing that changes from one format to another.
            string path = Path.Combine(TestData.NewFolder(), fileName);
            // Every export here passes true as the third argument; a failed export stops the test
            // with the helper's Comments and Result text as the message.
            IOResult result = ExportHelper.Export(song, path, true, new BackgroundWorker { WorkerReportsProgress = true });
            Assert.True(result.Successful, result.Comments + result.Result);
            return path;
        }

        static Song Sample(MainForm form)
        {
            // Searches the sample library for part of "Silent Night" and takes the first listed
            // match, then reads that song again through Common.songData.GetSong by its SongID.
            form.SearchLibrary("lent Nig");
            ListBox songs = (ListBox)form.Controls.Find("lbSongs", true)[0];
            return Common.songData.GetSong(((Song)songs.Items[0]).SongID);
        }

        static Song AddToLibrary(MainForm form, IOResult result)
        {
            // Fails with the importer's own Comments and Result text when the import did not
            // succeed, before anything is added.
            Assert.True(result.Successful, result.Comments + " " + result.Result);
            // AddImportedSong must make the returned song the current song, and the body saved in
            // the library must equal the imported body; every format's test runs both checks.
            Song added = form.AddImportedSong(result);
            Assert.Same(added, form.CurrentSong);
            Assert.Equal(added.Body, Common.songData.GetSong(added.SongID).Body);
            return added;
        }

        [Fact]
        public void SngRoundTripKeepsSongAndOlderLayoutIsRead()
        {
            TestData.StartOnEmptyHome();
            using (MainForm form = new MainForm())
            {
                Song song = Sample(form);
                // Key, tempo and one string, one bool and one int attribute get non-default
                // values, so the .sng round trip can be seen to keep each of them.
                song.SongKey = song.TransposeKey = "D";
                song.Tempo = 72;
                song.sAtt4 = "Christmas,Hymn";
                song.bAtt2 = true;
                song.iAtt3 = 7;

                // After export, import and add, the library holds the sample song and this copy,
                // which is why the list count below is 2.
                Song back = AddToLibrary(form, Import(Export(song, "Silent Night.sng")));
                Assert.Equal(new object[] { "Silent Night", "D", 72, song.Body, "Christmas,Hymn", true, 7 },
                    new object[] { back.Title, back.SongKey, back.Tempo, back.Body, back.sAtt4, back.bAtt2, back.iAtt3 });
                Assert.Equal(2, form.Controls.Find("lbSongs", true).Cast<ListBox>().Single().Items.Count);

                // A file in the older layout is written with the xmlSong_1 DataSet's WriteXml,
                // with every field as a string, including TEMPO as "80"; the importer must still
                // read it and turn the tempo into the int 80.
                xmlSong_1 old = new xmlSong_1();
                DataRow row = old.SONG.NewRow();
                row["TITLE"] = "Old Song";
                row["KEY"] = "G";
                row["TEMPO"] = "80";
                row["BODY"] = "[G]Old words";
                old.SONG.Rows.Add(row);
                string oldPath = Path.Combine(TestData.NewFolder(), "old.sng");
                old.WriteXml(oldPath);

                // Single asserts that the older file yields exactly one song; this song is not
                // added to the library.
                Song oldSong = (Song)Import(oldPath).Results.Single();
                Assert.Equal(new object[] { "Old Song", "G", 80, "[G]Old words" }, new object[] { oldSong.Title, oldSong.SongKey, oldSong.Tempo, oldSong.Body });
            }
        }

        [Fact]
        public void ChordProDirectivesFillTheSong()
        {
            TestData.StartOnEmptyHome();
            string path = Path.Combine(TestData.NewFolder(), "grace.cho");
            File.WriteAllText(path, "{title:Amazing Grace}\n{subtitle:Traditional}\n{k:G}\n{d_t:88}\n{d_artist:John Newton}\n" +
                "{d_album:Hymns}\n{f:Public domain}\n{soc}\n[G]Amazing [C]grace how [G]sweet\n{eoc}\n");

            using (MainForm form = new MainForm())
            {
                IOResult result = Import(path);
                Song song = (Song)result.Results.Single();
                Assert.Equal(new object[] { "Amazing Grace", "Traditional", "G", 88, "John Newton", "Hymns", "Public domain" },
                    new object[] { song.Title, song.SubTitle, song.SongKey, song.Tempo, song.Artist, song.AlbumName, song.Copyright });
                // Only the chord line stays in the body, and it ends in Environment.NewLine even
                // though the file used \n; the soc and eoc markers are gone.
                Assert.Equal("[G]Amazing [C]grace how [G]sweet" + System.Environment.NewLine, AddToLibrary(form, result).Body);
            }

            // A long chart gets a page break after every 13 lines.
            File.WriteAllText(path, "{title:Long}\n" + string.Concat(Enumerable.Range(1, 40).Select(i => "[G]Line " + i + "\n")));
            // Worked numbers: 40 chord lines at 13 per page give pages of 13, 13, 13 and 1 lines,
            // so splitting on {newpage:} yields 4 pieces, each with between 1 and 13 non-blank
            // lines.
            string[] pages = ((Song)Import(path).Results.Single()).Body.Split(new[] { "{newpage:}" }, System.StringSplitOptions.None);
            Assert.Equal(4, pages.Length);
            Assert.All(pages, page => Assert.InRange(page.Split('\n').Count(line => line.Trim().Length > 0), 1, 13));
        }

        [Fact]
        public void TxtAndRtfExportsImportAsTheLyrics()
        {
            TestData.StartOnEmptyHome();
            using (MainForm form = new MainForm())
            {
                Song song = Sample(form);
                // A comment directive is put before the body, so its text must come back in both
                // the plain text and the RTF format.
                song.Body = "{socom:Play softly}" + System.Environment.NewLine + song.Body;
                foreach (string file in new[] { "Silent Night.txt", "Silent Night.rtf" })
                {
                    // The same song object is exported as .txt and then as .rtf, and each import
                    // is added as a new library song.
                    Song back = AddToLibrary(form, Import(Export(song, file)));
                    Assert.Equal("Silent Night", back.Title);
                    Assert.Contains("Play softly", back.Body);
                    Assert.Contains("Round Yon Virgin Moth", back.Body);
                    // The RTF import must yield the lyrics as text, with no RTF control words left
                    // in the body.
                    Assert.DoesNotContain(@"\rtf", back.Body);
                }
            }
        }

        [Fact]
        public void PdfExportImportsBackWithTheLyrics()
        {
            TestData.StartOnEmptyHome();
            using (MainForm form = new MainForm())
            {
                // The sample song is exported as PDF and read back; only the title and a lyric
                // fragment are checked, not the exact body.
                Song back = AddToLibrary(form, Import(Export(Sample(form), "Silent Night.pdf")));
                Assert.Equal("Silent Night", back.Title);
                Assert.Contains("Round Yon Virgin Moth", back.Body);
            }
        }

        [Fact]
        public void DocxTextIsImportedAndBinaryDocGivesTheImporterMessage()
        {
            TestData.StartOnEmptyHome();
            string folder = TestData.NewFolder();
            string docx = Path.Combine(folder, "Be Thou My Vision.docx");
            // A minimal .docx built with the Open XML SDK: two paragraphs, the first with inline
            // chords. The document holds no title, and the test expects the file name as the song
            // title.
            using (WordprocessingDocument doc = WordprocessingDocument.Create(docx, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                doc.AddMainDocumentPart().Document = new W.Document(new W.Body(
                    new W.Paragraph(new W.Run(new W.Text("[D]Be Thou my [G]vision"))),
                    new W.Paragraph(new W.Run(new W.Text("O Lord of my heart")))));
            }
            string doc97 = Path.Combine(folder, "old.doc");
            // A few fixed bytes under a .doc name, which is not a .docx package; the importer must
            // refuse it with a message naming the .docx format.
            File.WriteAllBytes(doc97, new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1, 0, 0, 0, 0 });

            using (MainForm form = new MainForm())
            {
                Song song = AddToLibrary(form, Import(docx));
                Assert.Equal("Be Thou My Vision", song.Title);
                // The two paragraphs become two lines joined by Environment.NewLine.
                Assert.Contains("[D]Be Thou my [G]vision" + System.Environment.NewLine + "O Lord of my heart", song.Body);

                IOResult failed = Import(doc97);
                Assert.False(failed.Successful);
                Assert.Contains("is not a readable Word (.docx) document", failed.Comments);
            }
        }

        /// <summary>
        /// A chart package made the way the chart store makes one: ProductData's own schema and
        /// add methods. A single holds a song with an attribute and an attachment with its media; a
        /// bundle holds charts as attachments of song 0.
        /// </summary>
        static string MakeChart(string folder, string title, byte[][] charts)
        {
            string path = Path.Combine(folder, title + ".lcc");
            ProductData pd = new ProductData();
            // Opened with true on a path that does not exist yet; each Add call below passes false
            // as its last argument.
            Assert.True(pd.Open(path, true).Successful);
            // product_type is "single" or "bundle", depending only on whether charts is null.
            pd.AddConfigItem(new ConfigItem("product_type", charts == null ? "single" : "bundle"), false);
            // One attachment type and one format are added and then reused for every attachment;
            // each object comes back as the first entry of its add call's Results.
            SongAttachmentType type = (SongAttachmentType)pd.AddSongAttachmentType(new SongAttachmentType("Audio"), false).Results[0];
            SongAttachmentFormat format = (SongAttachmentFormat)pd.AddSongAttachmentFormat(new SongAttachmentFormat("MP3 audio", "mp3"), false).Results[0];

            // songID stays 0 for a bundle, so its attachments belong to song 0 and are named
            // "Chart i"; for a single it is the ID that AddSong returns.
            int songID = 0;
            if (charts == null)
            {
                Song song = new Song();
                song.Title = title;
                song.SongKey = "E";
                song.Genre = "Bluegrass";
                song.Body = "[E]" + title + " words";
                songID = pd.AddSong(song, false);
                pd.AddSongAttributeToSong(songID, (SongAttribute)pd.AddSongAttribute(new SongAttribute(-1, "Capo 2", ""), false).Results[0], false);
                // A single gets one attachment whose media are the three bytes 1, 2, 3, which the
                // import test later reads from disk.
                charts = new[] { new byte[] { 1, 2, 3 } };
            }
            for (int i = 0; i < charts.Length; i++)
            {
                SongAttachment attachment = new SongAttachment();
                attachment.SongID = songID;
                attachment.AttachmentName = songID == 0 ? "Chart " + i : "Click";
                attachment.FileName = "click.mp3";
                attachment.AttachmentType = type;
                attachment.AttachmentFormat = format;
                int attachmentID = pd.AddSongAttachment(attachment, false);
                // The media name and type follow the same choice: "Chart i" as LCC for a bundle
                // and "click" as MP3 for a single. In a two-chart bundle, for example, Chart 0 and
                // Chart 1 hold the whole bytes of two single packages.
                pd.AddMedia(songID == 0 ? "Chart " + i : "click", songID == 0 ? ProductMediaTypes.LCC : ProductMediaTypes.MP3, attachmentID, charts[i]);
            }
            // The bundle test reads a package's bytes only after this Close has returned.
            pd.Close();
            return path;
        }

        [Fact]
        public void LccSingleAndBundleLandInTheLibraryWithMedia()
        {
            TestData.StartOnEmptyHome();
            string folder = TestData.NewFolder();
            string single = MakeChart(folder, "Rocky Top", null);
            // The two singles are made first, and their files' raw bytes become the bundle's two
            // charts.
            byte[][] charts = { File.ReadAllBytes(MakeChart(folder, "Blue Moon", null)), File.ReadAllBytes(MakeChart(folder, "Foggy Mountain", null)) };
            string bundle = MakeChart(folder, "Bundle", charts);

            using (MainForm form = new MainForm())
            {
                Song song = AddToLibrary(form, Import(single));
                Assert.Equal(new object[] { "Rocky Top", "Bluegrass", "Capo 2" }, new object[] { song.Title, song.Genre, song.SongAttributes.Single().AttributeName });
                // The attachment's file lands under MediaFolder, in a folder named after the song,
                // and keeps its file name click.mp3; the next line checks that it holds the three
                // bytes.
                Assert.Equal(Path.Combine(Common.MediaFolder, "Rocky Top", "click.mp3"), song.SongAttachments.Single().FileName);
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(song.SongAttachments.Single().FileName));

                // A file of a chart's name in the home folder is the user's own, and stays.
                string own = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Chart 0.lcc");
                File.WriteAllBytes(own, new byte[] { 9 });
                IOResult result = Import(bundle);
                Assert.True(result.Successful, result.Comments);
                Assert.Equal(new byte[] { 9 }, File.ReadAllBytes(own));
                File.Delete(own);
                // The bundle's result lists the songs of its two charts in order, with no song for
                // the bundle itself.
                Assert.Equal(new[] { "Blue Moon", "Foggy Mountain" }, result.Results.Cast<Song>().Select(s => s.Title));
                form.AddImportedSong(result);
                form.SearchLibrary("");
                // Count 4: the sample song, Rocky Top and the bundle's two songs; SearchLibrary
                // with an empty string lists them all.
                Assert.Equal(4, form.Controls.Find("lbSongs", true).Cast<ListBox>().Single().Items.Count);

                // Trial mode records no usage in the package.
                ProductData pd = new ProductData();
                pd.Open(single, false);
                Assert.Equal(0, DB_Result.ValidateResult(pd.GetProductUsages()));
                // A package's song can be removed, as a library song can.
                Assert.Equal("Song \"Rocky Top\" was successfully deleted.", pd.RemoveSong(1, "Rocky Top").Comments);
                pd.Close();
            }
        }

        [Fact]
        public void EmptyPathAndMissingFileGiveTheImporterMessage()
        {
            // An empty path and a missing file each get a message in Comments rather than an
            // exception; only the missing-file case is also checked for Successful being false.
            Assert.Equal("No file specified to import.", Import("").Comments);
            IOResult missing = Import(Path.Combine(TestData.NewFolder(), "gone.cho"));
            Assert.False(missing.Successful);
            Assert.Equal("The specified file could not be found.", missing.Comments);
        }
    }
}
