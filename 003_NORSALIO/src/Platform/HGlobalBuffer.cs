/*
 * Copies a managed structure into unmanaged HGlobal memory sized for it. The memory is handed out
 * through an implicit IntPtr conversion and freed on Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace NORSALIO.Platform
{
    /// <summary>
    /// Holds unmanaged memory in HGlobal
    /// and handles its allocation and deallocation
    /// </summary>
    public class HGlobalBuffer : IDisposable
    {
        private IntPtr buffer;

        public HGlobalBuffer(object obj)
        {
            buffer = Marshal.AllocHGlobal(Marshal.SizeOf(obj));
            Fill(obj);
        }

        private void Fill(object obj)
        {
            // Passing this uses the implicit conversion to the buffer. false means no earlier
            // contents are released before copying.
            Marshal.StructureToPtr(obj, this, false);
        }

        public static implicit operator IntPtr(HGlobalBuffer holder)
        {
            return holder.buffer;
        }

        public void Dispose()
        {
            Marshal.FreeHGlobal(buffer);
        }
    }
}
