/*
 * Checks the SQLite song store directly, without the forms. A new database must come with its
 * schema and sample data, and a write that fails inside a song's transaction must leave no song
 * behind. Each test builds its own database through TestData.NewDatabase. Searches go through the
 * Search helper, which also asserts that the query succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Data;
using Xunit;

namespace liveChord.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Searches the Title column for titlePart anywhere in it, passing null as the second
        /// argument. A failed query stops the test here instead of passing on an empty list that
        /// could look like a correct result.
        /// </summary>
        static List<Song> Search(SQLiteData data, string titlePart)
        {
            DB_Result result = data.SearchSongs(new List<SongSearchParameter> {
                new SongSearchParameter("Title", "TITLE", titlePart, SongSearchParameter.SearchType.Contains) }, null);
            Assert.Equal(DBCommandStatus.Success, result.Status);
            return result.Results.Cast<Song>().ToList();
        }

        [Fact]
        public void NewDatabaseGetsSchemaAndDefaultData()
        {
            SQLiteData data = TestData.NewDatabase();

            Assert.Equal("2.4", data.GetConfigItems().Single(c => c.ConfigItemName == "DB_Version").ConfigItemValue);
            Assert.Contains(Search(data, "Silent"), s => s.Title == "Silent Night");
            DB_Result sets = data.GetAllSongSets(null, null, "2.4");
            Assert.Contains(sets.Results.Cast<SongSet>(), s => s.Title == "Friday, December 25, 2009");
            Assert.NotEmpty(data.Genres);
            Assert.NotEmpty(data.GetKeyWords());
            Assert.True(data.GetQuickMessages().Results.Count >= 9);
        }

        [Fact]
        public void FailedWriteInsideTransactionIsRolledBack()
        {
            SQLiteData data = TestData.NewDatabase();
            Song song = new Song();
            song.Title = "Rolled back song";
            // An attachment that cannot be stored fails the song's transaction after its row was written.
            song.SongAttachments.Add(null);

            DB_Result result = data.AddSong(song, true, false, true);

            Assert.Equal(DBCommandStatus.Failed, result.Status);
            Assert.Empty(Search(data, "Rolled back"));
        }
    }
}
