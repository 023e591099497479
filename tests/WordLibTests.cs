/*
 * Tests stepping through a word list and finding a list by name within an ArrayList of lists.
 */
using System.Collections;
using Xunit;

namespace DeskEnglish
{
    public class WordLibTests
    {
        [Fact]
        public void NextWrapsToTheFirstWordAndGetCurGivesEmptyOutOfRange()
        {
            WordLib lib = new WordLib { words = new ArrayList { "apple", "book" }, count = 2 };
            Assert.Equal("apple", lib.get_cur());
            lib.next();
            Assert.Equal("book", lib.get_cur());
            // With count 2, stepping from index 1 wraps to 0 instead of running past the end.
            lib.next();
            Assert.Equal("apple", lib.get_cur());
            // Index 2 is past the last word, so get_cur() is expected to give an empty string, not
            // throw.
            lib.index = 2;
            Assert.Equal("", lib.get_cur());
        }

        [Fact]
        public void FindsAListByNameAndAnUnknownNameGivesNullAndZero()
        {
            ArrayList libs = new ArrayList { new WordLib { name = "CET4" }, new WordLib { name = "CET6" } };
            Assert.Same(libs[1], WordLib.get_lib(libs, "CET6"));
            Assert.Equal(1, WordLib.get_lib_index(libs, "CET6"));
            Assert.Null(WordLib.get_lib(libs, "GRE"));
            // An unknown name gives 0, the same as the first list's index, so only get_lib's null
            // shows it is missing.
            Assert.Equal(0, WordLib.get_lib_index(libs, "GRE"));
        }
    }
}
