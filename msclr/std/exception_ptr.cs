/*
 * Mirrors the 8-byte native exception_ptr. Its copy and destroy operations forward the same
 * pointers to Module1.__ExceptionPtrCopy and __ExceptionPtrDestroy.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 0x8)]
    [NativeCppClass]
    internal struct exception_ptr
    {
        [SpecialName]
        public static unsafe void CopyExceptionPtr(exception_ptr *target, exception_ptr *source)
        {
            Module1.__ExceptionPtrCopy(target, source);
        }

        [SpecialName]
        public static unsafe void DestroyExceptionPtr(exception_ptr *target)
        {
            Module1.__ExceptionPtrDestroy(target);
        }
    }
}
