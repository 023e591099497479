/*
 * Seeds a dictionary with three words, prints lookups with and without phonetics, then walks two
 * word lists. Each list loads its saved position, prints its current word and advances, and all
 * positions are saved together at the end.
 */
using System;
using System.Collections;

namespace DeskEnglish
{
    // Runs every job of the library as a program that uses it would.
    class Program
    {
        static void Main()
        {
            SQLite db = new SQLite();
            string[][] words = {
                new[] { "apple", "n. a round fruit", "ˈæpl", "ˈæpəl", "ˈæpl" },
                new[] { "book", "n. a set of printed pages", "bʊk", "bʊk", "bʊk" },
                new[] { "cloud", "n. a white or grey mass in the sky", "klaʊd", "klaʊd", "klaʊd" } };
            foreach (string[] w in words)
            {
                // A null lookup means the word is absent, so it is inserted only then and a rerun
                // adds no second copy.
                if (db.select(w[0], false) == null)
                {
                    db.insert(w[0], w[1], w[2], w[3], w[4]);
                }
            }
            Console.WriteLine(db.select("apple", true).ToString(true));
            Console.WriteLine(db.select("book", false).ToString(false));
            if (db.select("zebra", true) == null)
            {
                Console.WriteLine("zebra is not in the dictionary");
            }

            ArrayList libs = new ArrayList {
                new WordLib { name = "Fruits", words = new ArrayList { "apple", "banana", "cherry" }, count = 3 },
                new WordLib { name = "Weather", words = new ArrayList { "cloud", "rain" }, count = 2 } };
            foreach (WordLib lib in libs)
            {
                // The tests expect 0 for a list with no saved position, so a first run starts at
                // each list's first word.
                lib.index = db.load_index(lib.name);
                Console.WriteLine("{0}: {1}", lib.name, lib.get_cur());
                lib.next();
            }
            // Saved after next(), so a rerun resumes one word further; Weather with count 2 goes
            // from cloud to rain, then wraps back to cloud.
            db.save_index(libs);
            WordLib weather = WordLib.get_lib(libs, "Weather");
            // Weather is at position 1 in libs, and get_cur() shows the word it advanced to.
            Console.WriteLine("Weather is list {0}, next word: {1}", WordLib.get_lib_index(libs, "Weather"), weather.get_cur());
        }
    }
}
