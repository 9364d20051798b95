using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Python.Runtime;

namespace TestNamespace
{
    /// <summary>
    /// The Python runner that testClass.pyinvoke points at: a block of the size the constructor
    /// allocates, and the calls that run or compile a script in the CPython embedded by pythonnet.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 92)]
    public struct PythonControl
    {
        private static readonly object initLock = new object();
        private static readonly object logLock = new object();

        /// <summary>Longest path read from a caller's byte pointer.</summary>
        private const int MaxPathBytes = 4096;

        /// <summary>Runs the script as __main__; returns 1 on success, 0 on failure.</summary>
        public static unsafe int Run(byte* path)
        {
            return Execute(path, file =>
            {
                using (PyObject sys = Py.Import("sys"))
                using (PyObject sysPath = sys.GetAttr("path"))
                using (PyObject dir = new PyString(Path.GetDirectoryName(Path.GetFullPath(file))))
                {
                    // As with `python file.py`, the script's folder is on sys.path (put first when missing).
                    if (!sysPath.InvokeMethod("__contains__", dir).IsTrue())
                    {
                        sysPath.InvokeMethod("insert", new PyInt(0), dir).Dispose();
                    }
                }
                try
                {
                    using (PyObject runpy = Py.Import("runpy"))
                    using (PyObject runPath = runpy.GetAttr("run_path"))
                    using (PyDict kw = new PyDict())
                    {
                        kw["run_name"] = new PyString("__main__");
                        runPath.Invoke(new PyObject[] { new PyString(file) }, kw).Dispose();
                    }
                }
                // sys.exit() / sys.exit(0) ends a script normally.
                catch (PythonException e) when (e.Type.Name == "SystemExit" && IsNormalExit(e))
                {
                }
                finally
                {
                    FlushStreams();
                }
            });
        }

        /// <summary>Compiles the script without running it; returns 1 when it compiles, 0 otherwise.</summary>
        public static unsafe int Build(byte* path)
        {
            return Execute(path, file =>
            {
                using (PyObject builtins = Py.Import("builtins"))
                using (PyObject stream = builtins.InvokeMethod("open", new PyString(file), new PyString("rb")))
                using (PyObject source = stream.InvokeMethod("read"))
                {
                    stream.InvokeMethod("close").Dispose();
                    builtins.InvokeMethod("compile", source, new PyString(file), new PyString("exec")).Dispose();
                }
            });
        }

        /// <summary>
        /// Does work on the script's path under the GIL: 1 when it returns, 0 when it throws, with
        /// the error (or nothing) written to python/py_stderr.log.
        /// </summary>
        private static unsafe int Execute(byte* path, Action<string> work)
        {
            string file = ReadPath(path);
            string error = "";
            int result = 0;
            try
            {
                Initialize();
                using (Py.GIL())
                {
                    try
                    {
                        work(file);
                        result = 1;
                    }
                    catch (PythonException e)
                    {
                        error = FormatError(e);
                    }
                }
            }
            catch (Exception e)
            {
                error = e.ToString();
            }
            WriteLog(error);
            return result;
        }

        /// <summary>
        /// Callers pin Encoding.Default.GetBytes(path) and pass only the pointer: the bytes are not
        /// NUL-terminated and no length comes with them. So the bytes are read up to a NUL (at most
        /// MaxPathBytes), and what follows the last ".py" is cut off, since every caller passes a
        /// .py path and anything past it is memory beyond the caller's array.
        /// </summary>
        private static unsafe string ReadPath(byte* path)
        {
            if (path == null)
            {
                return "";
            }
            int length = 0;
            while (length < MaxPathBytes && path[length] != 0)
            {
                length++;
            }
            int end = length;
            for (int i = length - 3; i >= 0; i--)
            {
                if (path[i] == (byte)'.' && path[i + 1] == (byte)'p' && path[i + 2] == (byte)'y')
                {
                    end = i + 3;
                    break;
                }
            }
            byte[] bytes = new byte[end];
            Marshal.Copy((IntPtr)path, bytes, 0, end);
            return Encoding.Default.GetString(bytes);
        }

        /// <summary>Loads libpython and starts the engine once per process, then frees the GIL for other threads.</summary>
        private static void Initialize()
        {
            lock (initLock)
            {
                if (PythonEngine.IsInitialized)
                {
                    return;
                }
                // Loaded by soname, so the same name serves every architecture.
                Runtime.PythonDLL = Environment.OSVersion.Platform == PlatformID.Unix
                    ? "libpython3.11.so.1.0"
                    : "python311.dll";
                PythonEngine.Initialize();
                PythonEngine.BeginAllowThreads();
            }
        }

        private static bool IsNormalExit(PythonException e)
        {
            using (PyObject code = e.Value.GetAttr("code"))
            {
                return code.IsNone() || (PyInt.IsIntType(code) && code.As<int>() == 0);
            }
        }

        /// <summary>The error as Python prints it: its traceback, or for a syntax error the file, line and caret.</summary>
        private static string FormatError(PythonException e)
        {
            using (PyObject traceback = Py.Import("traceback"))
            using (PyObject lines = traceback.InvokeMethod("format_exception", e.Type, e.Value, e.Traceback ?? PyObject.None))
            using (PyObject text = new PyString("").InvokeMethod("join", lines))
            {
                return text.As<string>();
            }
        }

        /// <summary>Python buffers its output when stdout is not a terminal; flush so it shows before ours.</summary>
        private static void FlushStreams()
        {
            try
            {
                using (PyObject sys = Py.Import("sys"))
                {
                    sys.GetAttr("stdout").InvokeMethod("flush").Dispose();
                    sys.GetAttr("stderr").InvokeMethod("flush").Dispose();
                }
            }
            catch (PythonException)
            {
            }
        }

        /// <summary>Writes this call's errors (empty when none) to python/py_stderr.log.</summary>
        private static void WriteLog(string text)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "python");
            lock (logLock)
            {
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, "py_stderr.log"), text);
            }
        }
    }

    /// <summary>Allocation and construction of the native PythonControl block.</summary>
    public static class Module1
    {
        public static unsafe void* @new(uint size)
        {
            return (void*)Marshal.AllocHGlobal((IntPtr)size);
        }

        public static unsafe PythonControl* acn(PythonControl* memory)
        {
            *memory = default(PythonControl);
            return memory;
        }

        public static unsafe void delete(void* memory)
        {
            if (memory != null)
            {
                Marshal.FreeHGlobal((IntPtr)memory);
            }
        }
    }
}
