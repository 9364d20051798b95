/*
 * Runs a PythonControl through Module1 on each construction and keeps the result in one static
 * pointer shared by all instances.
 */
using System;
namespace TestNamespace
{
    public partial class testClass : IDisposable
    {
        /// <summary>
        /// Static, so each new testClass overwrites the pointer seen by every instance.
        /// </summary>
        public static unsafe PythonControl* pyinvoke;

        public unsafe testClass()
        {
            PythonControl* memory = (PythonControl*)Module1.@new(92);
            bool constructed = false;
            PythonControl* temptest = default(PythonControl*);
            try
            {
                if ((memory != null))
                {
                    temptest = Module1.acn(memory);
                }
                else
                {
                    // A null from Module1.@new leaves pyinvoke null.
                    temptest = default;
                }
                constructed = true;
            }
            finally
            {
                // constructed stays false only if acn throws, so memory goes to Module1.delete
                // before the exception propagates.
                if (!constructed)
                {
                    Module1.delete(memory);
                }
            }
            pyinvoke = temptest;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
