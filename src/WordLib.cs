/*
 * Keeps one word list with a position that cycles through it, plus static lookups that find a
 * library by name in an ArrayList of WordLib objects.
 */
using System.Collections;

namespace DeskEnglish
{
    public class WordLib
    {
        public string name;
        // current index of this lib
        public int index;
        // count of this lib
        public int count;
        // words list
        public ArrayList words;

        /// <summary>
        /// Wraps to 0 on reaching count, so with count 3, index 2 becomes 0; count is set
        /// separately from words.Count.
        /// </summary>
        public void next()
        {
            index++;
            if (index >= count)
            {
                index = 0;
            }
        }

        /// <summary>
        /// Returns an empty string when words is null or index falls outside the list.
        /// </summary>
        public string get_cur()
        {
            if (words != null && index >= 0 && index < words.Count)
            {
                return (string)words[index];
            }
            return "";
        }

        // get one lib in ArrayList
        public static WordLib get_lib(ArrayList libs, string name)
        {
            foreach(WordLib one in libs)
            {
                if(one.name == name)
                {
                    return one;
                }
            }
            return null;
        }

        // get current select lib index
        public static int get_lib_index(ArrayList libs, string name)
        {
            int i = 0;
            foreach(WordLib one in libs)
            {
                if(one.name == name)
                {
                    return i;
                }
                i++;
            }
            return 0;
        }
    }
}
