using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORSALIO.Common.Utils;
using NORSALIO.Common.Exceptions;

namespace NORSALIO.Platform
{
    public static class Native
    {
        /// <summary>
        /// Executes the delegate, and if result is non-zero 
        /// a NativeException is created throws
        /// </summary>
        /// <param name="action">to be tested</param>
        public static void COMCall(Generator<int> action)
        {
            // For HRESULT-style calls any non-zero result, including positive success codes, is
            // treated as an error.
            Call(action, delegate(int result) { return result != 0; }, COMException);
        }
        public static NativeException COMException(int hResult)
        {
            return new NativeException(Win32.GetWindowsMessage(hResult), hResult,Marshal.GetExceptionForHR(hResult));
        }
        /// <summary>
        /// Executes the delegate, and if result is zero 
        /// throws a NativeException built from the last Win32 error
        /// </summary>
        /// <param name="action">to be tested</param>
        public static void SystemCall(Generator<int> action)
        {
            // For Win32 calls zero means failure; the error comes from the last Win32 error, so no
            // other native call may run in between.
            Call(action, delegate(int result) { return result == 0; }, Adapt.ToConverter<int, NativeException>(SystemException));
        }
        public static NativeException SystemException()
        {
            return new NativeException(new Win32Exception(Marshal.GetLastWin32Error()));
        }
        /// <summary>
        /// Runs the call once and throws the built exception only if the predicate flags the
        /// result.
        /// </summary>
        private static void Call(Generator<int> action, Predicate<int> isError, Converter<int, NativeException> Exception)
        {
            int hResult = action();
            if (isError(hResult))
            {
                throw Exception(hResult);
            }
        }
    }
}
