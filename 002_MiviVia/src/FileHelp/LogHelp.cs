/*
 * Static helpers for text files: reading a whole file, overwriting or appending a given path, and
 * writing one log file per day under Log/Robot and Log/Server beneath the application's base
 * directory. Each writer holds a lock while it opens, writes and closes its file, so concurrent
 * calls within this process run one after another. Robot and server logs use different locks, so a
 * robot log write does not wait for a server log write.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using MiviVia.Data;
using MiviVia.Baseclass;
using System.Windows.Forms;

namespace MiviVia.FileHelp
{
    class LogHelp
    {
        /// <summary>
        /// Serializes save_log_file and append_log_file with each other; it is separate from the
        /// daily-log locks.
        /// </summary>
        private static object logLocker = new object();

        public LogHelp()
        {
        }

        /// <summary>
        /// Returns the file's text with each line ending in "\n", so CRLF line ends come back as
        /// LF, and a last line without a line end still gets one. A missing file gives ""; on any
        /// exception a message box shows the error, and the text read up to that point is returned.
        /// </summary>
        public static string read_log_file(string filePath)
        {
            string str = "";
            try
            {
                if (!File.Exists(filePath)) return str;
                // 打开文件准备读取
                StreamReader objReader = new StreamReader(filePath, Encoding.UTF8);
                string inputline;
                while ((inputline = objReader.ReadLine()) != null)
                {
                    str += inputline+"\n";
                }

                objReader.Close();
            }
            catch (Exception c)
            {
                System.Windows.Forms.MessageBox.Show(c.ToString());
            }
            return str;
         }

        public static void save_log_file(string filePath, string mes)
        {
            lock (logLocker)
            {
                // FileMode.Create truncates an existing file or creates a new one, so afterwards
                // the file holds only mes; the folder must already exist, and any exception from
                // here reaches the caller once the lock is released.
                FileStream fileStream = new FileStream(filePath, FileMode.Create);
                StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.UTF8);
                streamWriter.Write(mes);
                streamWriter.Flush();
                streamWriter.Close();
                fileStream.Close();
            }
        }


        public static void append_log_file(string filePath, string mes)
        {
            lock (logLocker)
            {
                // FileMode.Append creates the file when it is missing and otherwise writes after
                // its end; Encoding.UTF8 writes its byte-order mark only when the file starts
                // empty.
                FileStream fileStream = new FileStream(filePath, FileMode.Append);
                StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.UTF8);
                streamWriter.Write(mes);
                streamWriter.Flush();
                streamWriter.Close();
                fileStream.Close();
            }
        }


        /// <summary>
        /// Shared by WriteLog and WriteLog_t because both write under Log/Robot, and WriteLog_t's
        /// file is the same one WriteLog uses when id is "".
        /// </summary>
        private static object locker = new object();

        public static  void WriteLog(string msg, string id)
        {
            lock (locker)
            {
                string sPath = AppDomain.CurrentDomain.BaseDirectory + "Log/Robot";
                if (!Directory.Exists(sPath))
                {
                    Directory.CreateDirectory(sPath);
                }
                // The id is appended straight after the yyyy-MM-dd date with no separator, so each
                // id gets its own file per day; a day part of 05 with id "2" gives a name ending
                // "-052.txt".
                string sFilePath = AppDomain.CurrentDomain.BaseDirectory + "Log/Robot/" + DateTime.Now.ToString("yyyy-MM-dd") + id + ".txt";
                try
                {
                    using (StreamWriter sw = File.AppendText(sFilePath))
                    {
                        sw.WriteLine(msg);
                        sw.Flush();
                        sw.Close();
                        sw.Dispose();
                    }
                }
                catch (IOException e1)
                {
                    // On an IOException, one more append to the same file records the time and the
                    // error message; if that also fails, the exception leaves the method.
                    using (StreamWriter sw = File.AppendText(sFilePath))
                    {
                        sw.WriteLine(@"时间：" + DateTime.Now.ToString("yyy-MM-dd HH:mm:ss") + @"异常：" + e1.Message);
                        sw.Flush();
                        sw.Close();
                        sw.Dispose();
                    }
                }
            }
        }

        private static object serverlocker = new object();



        /// <summary>
        /// Same scheme as WriteLog but under Log/Server, with files named date plus id.
        /// </summary>
        public static void WriteServerLog(string msg, string id)
        {
            lock (serverlocker)
            {
                string sPath = AppDomain.CurrentDomain.BaseDirectory + "Log/Server";
                if (!Directory.Exists(sPath))
                {
                    Directory.CreateDirectory(sPath);
                }
                string sFilePath = AppDomain.CurrentDomain.BaseDirectory + "Log/Server/" + System.DateTime.Now.ToString("yyyy-MM-dd") + id + ".txt";
                try
                {
                    using (StreamWriter sw = File.AppendText(sFilePath))
                    {
                        sw.WriteLine(msg);
                        sw.Flush();
                        sw.Close();
                        sw.Dispose();
                    }
                }
                catch (IOException e1)
                {
                    using (StreamWriter sw = File.AppendText(sFilePath))
                    {
                        sw.WriteLine(@"时间：" + DateTime.Now.ToString("yyy-MM-dd HH:mm:ss") + @"异常：" + e1.Message);
                        sw.Flush();
                        sw.Close();
                        sw.Dispose();
                    }
                }
            }
        }


        public static void WriteLog_t(object msg)
        {
            lock (locker)
            {
                string sPath = AppDomain.CurrentDomain.BaseDirectory + "Log/Robot";
                if (!Directory.Exists(sPath))
                {
                    Directory.CreateDirectory(sPath);
                }
                string sFilePath = AppDomain.CurrentDomain.BaseDirectory + "Log/Robot/" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                try
                {
                    using (StreamWriter sw = File.AppendText(sFilePath))
                    {
                        // Writes the object's text form, or an empty line for null.
                        sw.WriteLine(msg);
                        sw.Flush();
                        sw.Close();
                        sw.Dispose();
                    }
                }
                catch (IOException e1)
                {
                    using (StreamWriter sw = File.AppendText(sFilePath))
                    {
                        sw.WriteLine(@"时间：" + DateTime.Now.ToString("yyy-MM-dd HH:mm:ss") + @"异常：" + e1.Message);
                        sw.Flush();
                        sw.Close();
                        sw.Dispose();
                    }
                }
            }
        }


    }
}
