/*
 * Collects objects that must be released after marshalling. When disposed, it calls Dispose on
 * each collected object that implements IDisposable. The list is internal, so entries are added
 * from outside this class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class marshal_context: IDisposable
    {
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        /// <summary>
        /// Entries are visited first to last, and those not implementing IDisposable are skipped.
        /// </summary>
        private void DisposeCleanUpList()
        {
            IEnumerator<object> enumerator = _clean_up_list.GetEnumerator();
            if (enumerator.MoveNext())
            {
                do
                {
                    IDisposable current = enumerator.Current as IDisposable;
                    if (current != null)
                    {
                        current.Dispose();
                    }
                }
                while (enumerator.MoveNext());
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeCleanUpList();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
