/*
 * Stores dictionary entries and per-library reading positions in a SQLite database file in the
 * application's startup folder. Each public method opens its own connection through getConn, runs
 * parameterized commands, then closes it, so no connection is shared between calls. A failed open
 * makes a method return false, null or 0 instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Collections;

namespace DeskEnglish
{
    class SQLite
    {
        /// <summary>
        /// Opens a new connection on every call and returns null after logging if opening fails;
        /// each caller checks for null and must close what it gets.
        /// </summary>
        private SQLiteConnection getConn()
        {
            SQLiteConnection conn = null;
            string strConnString = "Data Source =" + Application.StartupPath + @"\DeskFramework.dll";
            conn = new SQLiteConnection(strConnString);
            try
            {
                conn.Open();
            }
            catch (Exception ex)
            {
                Console.WriteLine(strConnString);
                Console.WriteLine(ex.Message);
                return null;
            }
            return conn;
        }

        /// <summary>
        /// Holds one dictionary row; phonetic stays null when select runs with has_phonetic false.
        /// </summary>
        public class Word
        {
            public string word;
            public string explains;
            public string phonetic;
            public string usphonetic;
            public string ukphonetic;

            /// <summary>
            /// An overload, not an override of object.ToString. For word "cat", phonetic "kat" and
            /// has_phonetic true, the result is "cat", then "[ kat ]", a blank line and the
            /// explanation; otherwise the bracket line is dropped.
            /// </summary>
            public string ToString(bool has_phonetic)
            {
                string str;
                if (has_phonetic)
                {
                    str = String.Format("{0}\r\n[ {1} ]\r\n\r\n{2}",
                        this.word,  this.phonetic, this.explains);
                }
                else
                {
                    str = String.Format("{0}\r\n\r\n{1}",
                        this.word, this.explains);
                }
                return str;
            }
        }

        public bool insert(string word, string explains, string phonetic, string usphonetic = "", string ukphonetic = "")
        {
            SQLiteConnection conn = null;
            conn = getConn();
            if (conn == null)
            {
                return false;
            }

            SQLiteCommand sqlCmd = new SQLiteCommand(conn);
            // The positional VALUES list relies on dict having these five columns in this order;
            // null arguments are stored as empty strings.
            sqlCmd.CommandText = "INSERT INTO dict VALUES(@word,@explains,@phonetic,@usphonetic,@ukphonetic)";
            sqlCmd.Parameters.AddWithValue("@word", word ?? "");
            sqlCmd.Parameters.AddWithValue("@explains", explains ?? "");
            sqlCmd.Parameters.AddWithValue("@phonetic", phonetic ?? "");
            sqlCmd.Parameters.AddWithValue("@usphonetic", usphonetic ?? "");
            sqlCmd.Parameters.AddWithValue("@ukphonetic", ukphonetic ?? "");
            DateTime t1 = DateTime.Now;
            try
            {
                sqlCmd.ExecuteNonQuery();
                sqlCmd = null;
            }
            catch (SQLiteException e)
            {
                // The normal close path below is skipped on error, so the connection is closed
                // here.
                Console.WriteLine(e.Message);
                sqlCmd = null;
                conn.Close();
                conn = null;
                return false;
            }
            Console.WriteLine("ExecuteNonQuery spend {0} ms", DateTime.Now.Subtract(t1).TotalMilliseconds);
            sqlCmd = null;
            conn.Close();
            conn = null;
            return true;
        }

        public Word select(string word, bool has_phonetic)
        {
            SQLiteConnection conn = null;
            conn = getConn();
            if (conn == null)
            {
                return null;
            }
            SQLiteCommand sqlCmd = new SQLiteCommand(conn);
            sqlCmd.CommandText = "select * from dict where word=@word";
            sqlCmd.Parameters.AddWithValue("@word", word ?? "");
            Word ret = null;
            SQLiteDataReader reader = sqlCmd.ExecuteReader();
            if (reader.HasRows)
            {
                // Only the first matching row is used, because the loop breaks after one read.
                while (reader.Read())
                {
                    ret = new Word();
                    // The returned word is the caller's argument, not the stored column.
                    ret.word = word;
                    // Columns are read by position, so indexes 1 to 4 follow the table's column
                    // order; NULLs become empty strings.
                    ret.explains = reader.IsDBNull(1) ? "" : reader.GetString(1);
                    if (has_phonetic)
                    {
                        ret.phonetic = reader.IsDBNull(2) ? "" : reader.GetString(2);
                    }
                    ret.usphonetic = reader.IsDBNull(3) ? "" : reader.GetString(3);
                    ret.ukphonetic = reader.IsDBNull(4) ? "" : reader.GetString(4);
                    break;
                }
            }
            reader.Close();
            reader = null;
            conn.Close();
            conn = null;
            return ret;
        }

        public bool save_index(ArrayList libs)
        {
            SQLiteConnection conn = null;
            conn = getConn();
            if (conn == null)
            {
                return false;
            }

            // One command serves every library, so its parameters are cleared on each pass before
            // new ones are added.
            SQLiteCommand sqlCmd = new SQLiteCommand(conn);
            foreach (WordLib one in libs)
            {
                // REPLACE overwrites a row that conflicts on a unique key instead of failing.
                sqlCmd.CommandText = "Replace INTO libs(name, pos) VALUES(@name,@pos)";
                sqlCmd.Parameters.Clear();
                sqlCmd.Parameters.AddWithValue("@name", one.name ?? "");
                sqlCmd.Parameters.AddWithValue("@pos", one.index);
                DateTime t1 = DateTime.Now;
                try
                {
                    sqlCmd.ExecuteNonQuery();
                }
                catch (SQLiteException e)
                {
                    // The first failure returns false, while positions already written for earlier
                    // libraries stay saved because no transaction wraps the loop.
                    Console.WriteLine(e.Message);
                    sqlCmd = null;
                    conn.Close();
                    conn = null;
                    return false;
                }
                Console.WriteLine("save index {0} ms", DateTime.Now.Subtract(t1).TotalMilliseconds);
            }
            sqlCmd = null;
            conn.Close();
            conn = null;
            return true;
        }

        public int load_index(string name)
        {
            // Stays 0 when the database cannot be opened or no row matches, the same as a saved
            // position of 0.
            int cur_index = 0;
            SQLiteConnection conn;
            conn = getConn();
            if (conn == null)
            {
                return 0;
            }
            SQLiteCommand sqlCmd = new SQLiteCommand(conn);
            sqlCmd.CommandText = "select * from libs where name=@name;";
            sqlCmd.Parameters.AddWithValue("@name", name ?? "");
            SQLiteDataReader reader = sqlCmd.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // Reads the third column as the position; if several rows match, the last one
                    // read wins.
                    cur_index = reader.IsDBNull(2) ? 0 : reader.GetInt32(2);
                }
            }
            reader.Close();
            reader = null;
            conn.Close();
            conn = null;

            return cur_index;
        }
    }
}
