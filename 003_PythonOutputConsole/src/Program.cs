/*
 * Runs a project Python script for one robot once the TCP server port setup returns 1. Main splits
 * the first argument on '|', parses the second field as the robot index, stores that robot in a
 * shared field and clears its move buffer. Print then builds the script path and passes it to the
 * script runner as pinned bytes. It clears the buffer again and reports the outcome. GetValue
 * separately reads an appSettings entry from another executable's configuration.
 */
using System;
using TcpserverExDll;
using ControlBeanExDll;
using System.Text;
using TestNamespace;
using System.Configuration;

namespace PythonOutputConsole
{
    class Program
    {
        /// <summary>
        /// Main assigns this before calling Print, which depends on it being set.
        /// </summary>
        static ControlBeanEx robot;
        static void Main(string[] args)
        {
            Console.WriteLine("entry");

            if (TcpserverEx.net_port_initial() == 1)
            {
                if (args.Length == 0)
                    return;
                // Field 0 names both the folder and the file and field 1 is the robot index;
                // "demo|2" runs python/project/demo/demo.py on robot 2.
                string[] value = args[0].Split('|');
                Console.WriteLine(args[0]);
                robot = TcpserverEx.get_robot(int.Parse(value[1]));
                robot.clear_move_list_buf();
                Program pro = new Program();
                if (args.Length != 0)
                {
                    pro.Print(value);
                }
            }
        }

        unsafe void Print(String[] args)
        {
            testClass testClass = new testClass();
            string filePath = AppDomain.CurrentDomain.BaseDirectory + "python" + "/" + "project" + "/" + args[0] + "/" + args[0] + ".py";
            // Pinning keeps the byte array from moving while the runner reads it through the
            // pointer.
            fixed (byte* file_path = Encoding.Default.GetBytes(filePath))
            {
                if (testClass.Python_Scripts_Run(file_path) == 1)
                {
                    Console.WriteLine("successfully");
                }
                else
                {
                    Console.WriteLine("unsuccessfully");
                }
            }
            robot.clear_move_list_buf();
            Console.WriteLine("Fininshed");
        }

        public static string GetValue(string strKey)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration("MiviVia.exe");
            // Keys are matched with exact, case-sensitive string equality, and null is returned
            // when none matches.
            foreach (String key in config.AppSettings.Settings.AllKeys) //遍历AppSettings.Settings的key数组
            {
                if (key == strKey)
                    return config.AppSettings.Settings[strKey].Value.ToString();
            }

            return null;
        }
    }
}
