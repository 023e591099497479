/*
 * Tests the dictionary class against a real database file: words inserted with all or no fields
 * are read back, and list positions are saved, overwritten and loaded.
 */
using System;
using System.Collections;
using System.Data.SQLite;
using Xunit;

namespace DeskEnglish
{
    public class SQLiteTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this constructor clears the tables before
        /// each one.
        /// </summary>
        private readonly SQLite db = new SQLite();

        // Each test starts from the empty tables of the database beside the test program.
        public SQLiteTests()
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "DeskFramework.dll"))
            {
                conn.Open();
                // Both tables are emptied in one command so no word or saved position leaks from
                // an earlier test.
                new SQLiteCommand("DELETE FROM dict; DELETE FROM libs;", conn).ExecuteNonQuery();
            }
        }

        [Fact]
        public void AddedWordIsLookedUpWithAndWithoutPhonetic()
        {
            Assert.True(db.insert("apple", "n. a fruit", "ˈæpl", "us", "uk"));
            SQLite.Word word = db.select("apple", true);
            // With phonetics the text is the word, the bracketed phonetic, a blank line and the
            // meaning, joined by CRLF.
            Assert.Equal("apple\r\n[ ˈæpl ]\r\n\r\nn. a fruit", word.ToString(true));
            Assert.Equal("us", word.usphonetic);
            Assert.Equal("uk", word.ukphonetic);
            word = db.select("apple", false);
            // Asking without phonetics leaves this field null rather than empty, and the text
            // drops its bracket line.
            Assert.Null(word.phonetic);
            Assert.Equal("apple\r\n\r\nn. a fruit", word.ToString(false));
        }

        [Fact]
        public void NullArgumentsComeBackEmptyAndAWordNeverAddedIsNull()
        {
            // Null fields are stored and read back as empty strings, as the asserts below expect.
            Assert.True(db.insert("book", null, null, null, null));
            SQLite.Word word = db.select("book", true);
            Assert.Equal("", word.explains);
            Assert.Equal("", word.phonetic);
            Assert.Equal("", word.usphonetic);
            Assert.Equal("", word.ukphonetic);
            Assert.Null(db.select("never", true));
        }

        [Fact]
        public void SavedPositionsLoadBackAndASecondSaveOverwrites()
        {
            WordLib cet4 = new WordLib { name = "CET4", index = 3 };
            WordLib cet6 = new WordLib { name = "CET6", index = 5 };
            Assert.True(db.save_index(new ArrayList { cet4, cet6 }));
            Assert.Equal(3, db.load_index("CET4"));
            Assert.Equal(5, db.load_index("CET6"));
            cet4.index = 7;
            // Saving the same name again replaces its position rather than adding a second one.
            Assert.True(db.save_index(new ArrayList { cet4, cet6 }));
            Assert.Equal(7, db.load_index("CET4"));
            // A list that was never saved loads as 0, the first word.
            Assert.Equal(0, db.load_index("GRE"));
        }
    }
}
