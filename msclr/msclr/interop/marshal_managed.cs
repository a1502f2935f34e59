/*
 * Defines two disposable owners of unmanaged memory used in marshalling. NativeBuffer holds a
 * native sbyte array and releases it through Module1.DeleteArray. MarshaledString copies a managed
 * string to UTF-16 memory with Marshal.StringToHGlobalUni, hands its address to the caller and
 * frees it with Marshal.FreeHGlobal. Both use the Dispose(bool) pattern, with the public Dispose
 * suppressing finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class NativeBuffer: context_node_base, IDisposable
    {
        unsafe private sbyte* _ptr;

        private unsafe void FreePointer()
        {
            Module1.DeleteArray(_ptr);
        }

        private unsafe void FreePointerOnFinalize()
        {
            Module1.DeleteArray(_ptr);
        }

        /// <summary>
        /// Both the disposing and finalizing paths pass _ptr to DeleteArray. _ptr is then cleared,
        /// so a second Dispose frees nothing.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Module1.DeleteArray(_ptr);
            }
            else
            {
                FreePointerOnFinalize();
            }
            _ptr = null;
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal class MarshaledString: context_node_base, IDisposable
    {
        private IntPtr _ip;

        /// <summary>
        /// The caller receives a pointer into memory this object owns, valid only until FreeString
        /// runs through Dispose.
        /// </summary>
        public unsafe MarshaledString(char** _to_object, string _from_object)
        {
            IntPtr intPtr = Marshal.StringToHGlobalUni(_from_object);
            _ip = intPtr;
            *_to_object = (char*)_ip.ToPointer();
        }

        private void Release()
        {
            FreeString();
        }

        /// <summary>
        /// Zeroing _ip after the free makes later calls do nothing.
        /// </summary>
        private void FreeString()
        {
            if (_ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_ip);
                _ip = IntPtr.Zero;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                FreeString();
            }
            else
            {
                FreeString();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
