using System;
namespace TestNamespace
{
    public partial class testClass
    {
        /// <summary>Runs the .py file as __main__; 1 on success, else the traceback goes to python/py_stderr.log.</summary>
        public unsafe int Python_Scripts_Run(byte* path)
        {
            return PythonControl.Run(path);
        }

        /// <summary>Compiles the .py file without running it; syntax errors go to python/py_stderr.log.</summary>
        public unsafe int Python_Scripts_build(byte* path)
        {
            return PythonControl.Build(path);
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            PythonControl* memory = pyinvoke;
            if (memory != null)
            {
                pyinvoke = null;
                Module1.delete(memory);
            }
        }
    }
}
