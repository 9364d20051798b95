/*
 * Reads and writes a UTF-8 text file, by default config.txt in the current directory, and returns
 * its content as one string.
 */
using System;
using System.Text;
using System.IO;
using System.Data.OleDb;

namespace MiviVia.FileHelp
{
    class ConfigHelp
    {
        //配置文件名
        private static string path = "config.txt";
        public ConfigHelp()
        {

        }

        /// <summary>
        /// Lines are joined without their line breaks, so a two-line file comes back as one run-on
        /// string; a missing file makes the StreamReader constructor throw.
        /// </summary>
        public static string read_config_file()
        {
            StreamReader sr = new StreamReader(path, Encoding.UTF8);
            String line;
            string res = "";
            while ((line = sr.ReadLine()) != null)
            {
                res += line;
            }
            sr.Close();
            return res;
        }

        public static void save_config_file(string mes)
        {
            // FileMode.Create truncates an existing file or creates it, so the new text replaces
            // the old content rather than appending.
            FileStream fs1 = new FileStream(path, FileMode.Create);

            StreamWriter sw = new StreamWriter(fs1, Encoding.UTF8);
            sw.Write(mes);
            sw.Flush();
            sw.Close();
            fs1.Close();
        }
        /// <summary>
        /// Same as the overload above, but writes to the given path.
        /// </summary>
        public static void save_config_file(string filename, string mes)
        {
            FileStream fs1 = new FileStream(filename, FileMode.Create);

            StreamWriter sw = new StreamWriter(fs1, Encoding.UTF8);
            sw.Write(mes);
            sw.Flush();
            sw.Close();
            fs1.Close();
        }

    }
}
