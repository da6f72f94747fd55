/*
 * Releases COM runtime wrappers. Object wraps a COM object in an IDisposable so a using block
 * calls Release at its end. Release drops one reference and logs any that remain, while
 * FullRelease drops them all. Both go through WithComObject, which skips null and non-COM objects
 * and logs failures instead of throwing them.
 */
using System;
using System.Runtime.InteropServices;
using NORSALIO.Common.Utils;
using log4net;
namespace NORSALIO.Platform
{
    /// <summary>
    /// Utility class for COM objects
    /// </summary>
    public static class Com
    {
        private class COMObject<Base> : IDisposable
        {
            private Base obj;
            private string name;

            public COMObject(Base obj, string name)
            {
                this.obj = obj;
                this.name = name;
            }

            public COMObject(Base obj) : this(obj, null) { }

            public void Dispose()
            {
                // Each Dispose call releases one reference, so disposing twice releases twice.
                Release(obj, name);
            }
        }

        private static ILog log = LogManager.GetLogger(typeof(Com));

        /// <summary>
        /// Needed for making it possible to use using pattern
        /// </summary>
        /// <typeparam name="Base">a COM class</typeparam>
        /// <param name="obj">COM object</param>
        /// <returns>IDisposable object</returns>
        public static IDisposable Object<Base>(Base obj)
        {
            return new COMObject<Base>(obj);
        }
        public static IDisposable Object<Base>(Base obj,string name)
        {
            return new COMObject<Base>(obj, name);
        }
        private static void Release(object obj, string name)
        {
            WithComObject(obj, delegate(object o)
            {
                    // ReleaseComObject returns the remaining reference count. A positive count is
                    // only logged, with the optional name to identify the object.
                    int refs = Marshal.ReleaseComObject(o);
                    if (refs>0) {
                        string error = string.Concat("Object ",o, name !=null ? " with name "+name : "");
                        log.Error(error+" still has "+refs+" references.");
                    }
            });
        }
        public static void FullRelease(object obj)
        {
            // FinalReleaseComObject sets the count to zero; its return value is discarded through
            // the adapter.
            WithComObject(obj, Adapt.ToAction<object, int>(Marshal.FinalReleaseComObject));
        }
        private static void WithComObject(object obj, Action<object> action)
        {
            if (obj !=null && Marshal.IsComObject(obj)) {
                try
                {
                    action(obj);
                }
                catch (Exception e)
                {
                    log.Error("Error while releasing COM object", e);
                }
            } 
        }
    }
}
