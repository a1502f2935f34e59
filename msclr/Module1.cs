/*
 * Declares, on the partial class Module1, the static state and the native entry points that
 * managed code in this program calls: Windows functions in KERNEL32 and OLEAUT32, the C runtime in
 * msvcrt.dll, exported helpers in syncer.dll, and routines bound to native code in the same image.
 * Every field carries FixedAddressValueType, so native code can keep a raw pointer to it. Every
 * method is a static extern with no managed body, and each carries SuppressUnmanagedCodeSecurity,
 * so calls skip the code-access stack walk. Most of the DllImport entries also set SetLastError,
 * so the Win32 last error is saved after the call and can be read through
 * Marshal.GetLastWin32Error. Callers pass raw pointers straight through, and the marshaller does
 * not check them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
    /// <summary>
    /// FirstProgress, SecondProgress, ThirdProgress and FourthProgress each hold a
    /// CrtImplementationDetails.Progress value, and the two int counts sit beside the first two.
    /// FixedAddressValueType keeps each field's storage at one address for its whole lifetime, so
    /// native code can hold a raw pointer to it without pinning. If native code points at a field
    /// and the attribute is taken off, a collection could move the storage and leave that pointer
    /// stale.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress FirstProgress;
    [FixedAddressValueType]
    internal static int FirstProgressCount;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress SecondProgress;
    [FixedAddressValueType]
    internal static int SecondProgressCount;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress ThirdProgress;
    [FixedAddressValueType]
    internal static bool IsInitialized;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress FourthProgress;
    /// <summary>
    /// Both __onexitbegin_app_domain and this field point into storage of parameterless native
    /// function pointers (delegate*&lt;void&gt;). Beside them sit a uint,
    /// __exit_list_size_app_domain, and an int, ExitListIndex. A slot read from that storage can
    /// only be called as a raw address. If a value was stored through EncodePointer, it must go
    /// through DecodePointer before it is called, because the encoded form is not a callable
    /// address.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitend_app_domain;
    [FixedAddressValueType]
    internal static void* ExitContext;
    [FixedAddressValueType]
    internal static int ExitListIndex;
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Reverses EncodePointer within the same process: passing in an encoded value gives back the
    /// original pointer. The ReliabilityContract with Cer.Success and WillNotCorruptState lets this
    /// call run inside a constrained execution region, where the runtime prepares the code ahead of
    /// time so the call cannot fail partway.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity, SecurityCritical]
    public static extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Mixes a pointer with a per-process secret so the stored value is not a usable address; only
    /// DecodePointer in the same process recovers it. Encoding null does not give null, so any
    /// check for an empty slot has to be made on the decoded value, not the stored one.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical, SuppressUnmanagedCodeSecurity]
    public static extern void* EncodePointer(void* _Ptr);

    /// <summary>
    /// ThisCall treats the first argument as the C++ object the member runs on; on 32-bit x86 that
    /// pointer travels in ECX and the rest go on the stack. The return is marshalled as U1, one
    /// byte, to match a C++ bool rather than the four-byte Win32 BOOL the marshaller assumes by
    /// default.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool IosGood(std.ios_base* p0);

    /// <summary>
    /// Like every ThisCall import here, the first pointer must be a live object of the declared
    /// native type. The marshaller passes raw pointers through unchanged, so a null or freed
    /// address reaches native code as is.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int IosRdState(std.ios_base* p0);

    /// <summary>
    /// Two overloads share the name IosWidth: this one sends only the object, and the next also
    /// sends a 64-bit value. C# picks between them by argument count, so adding an argument changes
    /// which native entry runs.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern long IosWidth(std.ios_base* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern long IosWidth(std.ios_base* p0, long p1);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void DestroyInputStream(std.istream* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void DestroyStreamBuffer(std.streambuf* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void DestroyIos(std.ios* p0);

    /// <summary>
    /// Receives in p0 the storage to build in and returns a pointer of the same type, a shape
    /// shared by the other Construct… entries in this file. p1 is the stream buffer the new input
    /// stream reads through, and p2 is passed as a plain int.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.istream* ConstructInputStream(std.istream* p0, std.streambuf* p1, int p2);

    /// <summary>
    /// GetBasePointer, GetPutPointer, GetEndPutPointer, GetBackPointer, GetGetPointer,
    /// GetEndGetPointer, GetReadPointer, GetWritePointer and GetLimitPointer each return one raw
    /// sbyte* position inside a stream buffer. These point into memory the buffer manages, so they
    /// hold only until the buffer's areas are reset or the buffer is destroyed.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte* GetBasePointer(std.streambuf* p0);

    /// <summary>
    /// This overload passes three positions after the buffer; the one that follows passes two. In
    /// either form the positions must lie in one block and be ordered first &lt;= current &lt;=
    /// end, because the buffer later subtracts them to find how much room is left.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetPutArea(std.streambuf* p0, sbyte* p1, sbyte* p2, sbyte* p3);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte* GetPutPointer(std.streambuf* p0);

    /// <summary>
    /// Follows the same ordering rule for the read side. For example, with a 10-byte block at b,
    /// passing b, b + 4 and b + 10 leaves 6 characters ready to read and 4 already consumed.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetGetArea(std.streambuf* p0, sbyte* p1, sbyte* p2, sbyte* p3);

    /// <summary>
    /// Moves the write position by a signed int count, so one call can shift at most 2,147,483,647
    /// characters; a larger move needs several calls. The result has to stay inside the area set
    /// through SetPutArea. BumpGetPointer does the same for the read position.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void BumpPutPointer(std.streambuf* p0, int p1);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte* GetGetPointer(std.streambuf* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte* GetEndPutPointer(std.streambuf* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte* GetBackPointer(std.streambuf* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte* GetEndGetPointer(std.streambuf* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.ios* ConstructIos(std.ios* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetPutArea(std.streambuf* p0, sbyte* p1, sbyte* p2);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.streambuf* ConstructStreamBuffer(std.streambuf* p0);

    /// <summary>
    /// Writes one character and returns an int, so a failure value can be told apart from every
    /// character. In the usual streambuf convention, a character with the top bit set, such as 0xE9
    /// held as sbyte -23, comes back as 233 rather than a negative number when the write succeeds.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int PutChar(std.streambuf* p0, sbyte p1);

    /// <summary>
    /// The int is a set of stream state bits, and the trailing bool goes across as a single byte.
    /// ClearState takes the same three arguments in the same order.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetState(std.ios* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Counts are 64-bit on both sides: p2 asks for up to that many characters into p1, and the
    /// return says how many actually arrived, which is fewer at the end of the data. ReadBuffer and
    /// WriteBuffer have the same shape and the same reading of their return value.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern long GetChars(std.streambuf* p0, sbyte* p1, long p2);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte GetFill(std.ios* p0);

    /// <summary>
    /// Returns the stream buffer an ios object is attached to. A stream can have no buffer
    /// attached, so check for null before passing the result to the buffer entries above.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.streambuf* GetBuffer(std.ios* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.ostream* FlushStream(std.ostream* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void DestroyOutputStream(std.ostream* p0);

    /// <summary>
    /// Returns the output stream tied to this one, or null when none is tied.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.ostream* GetTiedStream(std.ios* p0);

    /// <summary>
    /// Reports through the CRT's invalid-parameter path and then ends the process, so code after a
    /// call to it is never reached.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// The __Cxx entries are C++ runtime exception helpers. __CxxExceptionFilter decides whether a
    /// native C++ exception matches a handler, __CxxDetectRethrow tells whether the current
    /// exception is a rethrow, and __CxxRegisterExceptionObject and __CxxUnregisterExceptionObject
    /// bracket the time a caught object is in use. This size query reports how many bytes of
    /// storage the register call needs.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int __CxxQueryExceptionSize();

    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int __CxxDetectRethrow(void* p0);

    /// <summary>
    /// Gets back the storage pointer filled by __CxxRegisterExceptionObject together with an int.
    /// Each registration needs exactly one matching unregister, on every path out of the handler.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// This entry, and every other one marked MethodImplOptions.Unmanaged with PreserveSig but no
    /// DllImport, names no library and no calling convention; it is bound to native code in the
    /// same image rather than looked up by name in a DLL. PreserveSig keeps the signature exactly
    /// as declared.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ConstructLogStreamLine(syncer.@internal.LogStreamLine* p0, syncer.@internal.LogStream* p1);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void __ExceptionPtrDestroy(void* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void delete(void* p0, uint p1);

    /// <summary>
    /// Copies the exception data from p0 into p1. When the source owns its message text the text is
    /// duplicated; otherwise the pointer is shared. Each copy therefore gets its own
    /// __std_exception_destroy, which frees the text only when that copy owns it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool IsUncaughtException();

    /// <summary>
    /// Takes the destination first and the source second; both point at exception-pointer storage.
    /// The copies share one reference-counted exception, so each one needs its own
    /// __ExceptionPtrDestroy before the exception is released.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void __ExceptionPtrCopy(void* p0, void* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* @new(uint p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Ends the process at once with an abnormal exit. atexit handlers do not run and buffered
    /// stdio output is not flushed, so data still sitting in a FILE buffer is lost.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void abort();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DeleteArray(void* p0, uint p1);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void __std_exception_destroy(__std_exception_data* p0);

    /// <summary>
    /// Sets the VARIANT to VT_EMPTY without freeing anything it held, so it belongs only on fresh
    /// storage. VariantCopy clears its destination before copying, which is why that destination
    /// must have been through VariantInit first.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void VariantInit(tagVARIANT* p0);

    /// <summary>
    /// Returns null on success and the same handle on failure, the reverse of most allocation
    /// checks. Passing null is allowed and simply returns null.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void* LocalFree(void* p0);

    /// <summary>
    /// The message is serialized into the string storage given as p1, and that same address comes
    /// back. p1 must be uninitialized room for a string, not an existing string, because the result
    /// is constructed there.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern std.NativeBufferBase* SerializeAsString(google.protobuf.MessageLite* p0, std.NativeBufferBase* p1);

    /// <summary>
    /// Returns an HRESULT: zero or positive for success, negative for failure. The destination p0
    /// is cleared before the source p1 is copied into it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    /// <summary>
    /// Takes a null-terminated narrow message. Cdecl means the caller removes the argument from the
    /// stack after the call; ThrowLengthError has the same shape.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void ThrowOutOfRange(sbyte* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void ThrowLengthError(sbyte* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.api.DeviceVersion* ConstructDeviceVersion(proto.api.DeviceVersion* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyDeviceVersion(proto.api.DeviceVersion* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void CopyDeviceVersion(proto.api.DeviceVersion* p0, proto.api.DeviceVersion* p1);

    /// <summary>
    /// Takes an HRESULT. In the COM support library this raises a _com_error carrying that code, so
    /// control does not come back to the caller normally.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _com_issue_error(int p0);

    /// <summary>
    /// Copies p2 bytes from p1 to p0 and returns p0. Unlike memcpy it gives the right result when
    /// the ranges overlap, as when shifting a buffer's tail left to close a gap. The size is a
    /// 32-bit uint here.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void* memmove(void* p0, void* p1, uint p2);

    /// <summary>
    /// modp_b64 encodes p2 bytes from p1 into p0 and returns the encoded length. p0 needs room for
    /// four characters per started group of three input bytes, plus a terminator. For example, 5
    /// input bytes need 8 characters plus 1, so 9 bytes in all.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern uint modp_b64_encode(sbyte* p0, sbyte* p1, uint p2);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint GetLocaleId(std.locale.id* p0);

    /// <summary>
    /// Returns true when the conversion facet passes characters through unchanged; a buffer can
    /// then copy bytes directly and skip ConvertIn and ConvertOut.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool AlwaysNoConversion(std.codecvt_base* p0);

    /// <summary>
    /// Writes exactly p2 characters from p1, zero bytes included, so the data needs no terminator
    /// and may be binary.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.ostream* WriteToStream(std.ostream* p0, sbyte* p1, long p2);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void FinishOutput(std.ostream* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern long ReadBuffer(std.streambuf* p0, sbyte* p1, long p2);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern long WriteBuffer(std.streambuf* p0, sbyte* p1, long p2);

    /// <summary>
    /// Follows the codecvt shape: state p1, source range p2 to p3, destination range p5 to p6. How
    /// far each side got is written back through p4 and p7. The result is 0 for ok, 1 for partial,
    /// 2 for error and 3 for noconv. After a partial result the caller resumes from the positions
    /// written back, keeping the same state object. ConvertOut has the same shape.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int ConvertIn(std.codecvt* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int ConvertOut(std.codecvt* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.ostream* ConstructOutputStream(std.ostream* p0, std.streambuf* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern long AvailableChars(std.streambuf* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void BumpGetPointer(std.streambuf* p0, int p1);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern long InputAvailable(std.streambuf* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte* GetReadPointer(std.streambuf* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte* GetWritePointer(std.streambuf* p0);

    /// <summary>
    /// Writes into p2 to p3 whatever bytes return the state p1 to its initial shift state, and
    /// stores the next free position in p4. A noconv result means no bytes were needed.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int ConvertUnshift(std.codecvt* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4);

    /// <summary>
    /// The pointer types in this overload line up with what _get_stream_buffer_pointers hands back
    /// for a FILE: addresses of a base pointer, a current pointer and a count. Those can be passed
    /// here as p1 to p3 or p4 to p6, so the buffer reads the FILE's own positions rather than
    /// copies of them.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void InitStreamBuffer(std.streambuf* p0, sbyte** p1, sbyte** p2, int* p3, sbyte** p4, sbyte** p5, int* p6);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void InitStreamBuffer(std.streambuf* p0);

    /// <summary>
    /// The locale is constructed into the storage given as p1, and that address is returned, as
    /// with SerializeAsString.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.locale* GetLocale(std.streambuf* p0, std.locale* p1);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint GetFacet(std.locale.facet** p0, std.locale* p1);

    /// <summary>
    /// WriteValue has overloads for uint, int and double, and C# picks one by the argument's static
    /// type. A short widens to int and a float to double. A long has no exact match and implicitly
    /// converts to double, so passing a long silently selects the double overload unless it is cast
    /// first.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.ostream* WriteValue(std.ostream* p0, uint p1);

    /// <summary>
    /// Hands back the addresses where the FILE keeps its buffer base, current position and
    /// remaining count, not the values themselves; reading through them later always sees the
    /// FILE's current state. It returns zero on success.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int _get_stream_buffer_pointers(_iobuf* p0, sbyte*** p1, sbyte*** p2, int** p3);

    /// <summary>
    /// Seeks with a 64-bit offset, so positions past 2 GB work. p2 is the origin: 0 for the start,
    /// 1 for the current position, 2 for the end. The result is zero on success and nonzero on
    /// failure.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int _fseeki64(_iobuf* p0, long p1, int p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool SendHttpRequest(HttpRequest* p0, std.NativeBufferBase* p1, int* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyHttpRequest(HttpRequest* p0);

    /// <summary>
    /// Reads up to p2 items of p1 bytes each and returns how many whole items arrived. For example,
    /// asking for 10 items of 4 bytes when only 38 bytes remain returns 9, and the last 2 bytes are
    /// not counted as an item. A short count means end of file or an error.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

    /// <summary>
    /// Sets the file back to a position that fgetpos recorded earlier into the same 64-bit slot. It
    /// returns zero on success and clears the end-of-file flag.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int fsetpos(_iobuf* p0, long* p1);

    /// <summary>
    /// Pushes one character back so the next read returns it; only one pushback is guaranteed.
    /// Pushing back EOF fails and leaves the stream unchanged.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int ungetc(int p0, _iobuf* p1);

    /// <summary>
    /// Applies only to a critical section that no thread owns or waits on. After this call the
    /// section must be initialized again before any EnterCriticalSection.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Uses StdCall and never returns normally. p0 is the thrown object, and p1 describes its type
    /// so matching catch blocks can be found.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// Must run after the file is opened and before any other operation on it. p2 chooses full,
    /// line or no buffering, and p3 is the size. A null p1 lets the CRT allocate a buffer of that
    /// size itself. It returns zero on success.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int setvbuf(_iobuf* p0, sbyte* p1, int p2, uint p3);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int fgetpos(_iobuf* p0, long* p1);

    /// <summary>
    /// Takes UTF-16 old and new paths and returns 0 on success or -1 with errno set. On Windows it
    /// fails if the new name already exists, so replacing a file means removing the target first.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int _wrename(char* p0, char* p1);

    /// <summary>
    /// Returns the number of whole items written. A count lower than p2 means a write error
    /// occurred, not a partial success to retry blindly.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

    /// <summary>
    /// Returns false, as a one-byte bool, when the bytes are not a valid encoding of the message.
    /// The message contents should not be relied on after a failed parse.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool ParseFromString(google.protobuf.MessageLite* p0, std.NativeBufferBase* p1);

    /// <summary>
    /// Replaces the contents of the string at p1 rather than appending to it, and returns a
    /// one-byte bool.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool SerializeToString(google.protobuf.MessageLite* p0, std.NativeBufferBase* p1);

    /// <summary>
    /// Holds the FILE's lock across several calls, so a sequence of reads or writes is not
    /// interleaved with other threads. Every _lock_file needs a matching _unlock_file on the same
    /// thread, including on error paths; otherwise other threads block on that file.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _lock_file(_iobuf* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _unlock_file(_iobuf* p0);

    /// <summary>
    /// Converts p3 bytes of code page p0 text at p2 into up to p5 UTF-16 units at p4 and returns
    /// the count written, or zero on failure. A p3 of -1 means null-terminated, and the terminator
    /// is counted: "abc" gives 4. A p5 of 0 writes nothing and returns the size needed, which is
    /// how callers size the buffer first.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

    /// <summary>
    /// Returns an int so EOF, -1, stays distinct from the byte 0xFF, which comes back as 255.
    /// Storing the result in an sbyte before comparing would make the two look alike.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int fgetc(_iobuf* p0);

    /// <summary>
    /// OpenFile has two overloads: this one takes a UTF-16 path as char*, and the other takes a
    /// narrow sbyte* path. A C# string pinned with fixed yields char* and so binds here; both
    /// overloads take the same two ints after the path.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern _iobuf* OpenFile(char* p0, int p1, int p2);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.locale._Locimp* InitLocale();

    /// <summary>
    /// ConstructLockit and DestroyLockit build and tear down a standard library lock object in
    /// caller storage. Each construction needs its destroy on the same thread, or the lock stays
    /// held.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std._Lockit* ConstructLockit(std._Lockit* p0, int p1);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void DestroyLockit(std._Lockit* p0);

    /// <summary>
    /// Must run once before the condition variable is used. Unlike a critical section, a condition
    /// variable has no matching delete call.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void InitializeConditionVariable(_RTL_CONDITION_VARIABLE* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Returns nonzero on success. p1 is how many times a waiting thread spins on a multiprocessor
    /// before it blocks; on a single processor the count is ignored.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int InitializeCriticalSectionAndSpinCount(_RTL_CRITICAL_SECTION* p0, uint p1);

    /// <summary>
    /// Flushes, closes and releases the FILE. The _iobuf pointer must not be used afterwards, not
    /// even for a second fclose.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int fclose(_iobuf* p0);

    /// <summary>
    /// Deletes the file at a UTF-16 path and returns 0 on success or -1 with errno set.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int _wremove(char* p0);

    /// <summary>
    /// Writes out the buffered output and returns zero on success or EOF on failure. A null
    /// argument flushes every open output stream.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int fflush(_iobuf* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.api.ObjectRequest* CopyObjectRequest(proto.api.ObjectRequest* p0, proto.api.ObjectRequest* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyObjectRequest(proto.api.ObjectRequest* p0);

    /// <summary>
    /// Each EnterCriticalSection must be matched by one LeaveCriticalSection on the same thread.
    /// The owning thread may enter again without blocking but then needs the same number of leaves.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Returns the character written, as an unsigned value, or EOF on failure.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int fputc(int p0, _iobuf* p1);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool IosFail(std.ios_base* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.ostream* WriteValue(std.ostream* p0, int p1);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte* GetLimitPointer(std.streambuf* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void ClearState(std.ios* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte WidenChar(std.ios* p0, sbyte p1);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.ostream* WriteChar(std.ostream* p0, sbyte p1);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.ostream* WriteValue(std.ostream* p0, double p1);

    /// <summary>
    /// Fills in the current UTC time as a count of 100-nanosecond intervals, so one second is
    /// 10,000,000 units. Differences between two readings give elapsed wall time, which can jump
    /// when the system clock is changed.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void GetSystemTimeAsFileTime(_FILETIME* p0);

    /// <summary>
    /// Works like MultiByteToWideChar in reverse; a p5 of 0 returns the needed byte count. For the
    /// UTF-8 code page, p6 and p7, the default-character arguments, must both be null or the call
    /// fails.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* AllocateArray(uint p0);

    /// <summary>
    /// Opens a file from a UTF-16 path and a UTF-16 mode string such as "rb" and returns null on
    /// failure.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern _iobuf* _wfopen(char* p0, char* p1);

    /// <summary>
    /// SerializeBridgeMessage has two overloads: this one takes a ToJs message, and the other takes
    /// an int and a FromJsResponse. Both write into the buffer given as their last argument and
    /// return a one-byte bool.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool SerializeBridgeMessage(proto.bridge.ToJs* p0, std.NativeBufferBase* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.LogMessage* ConstructLogMessage(syncer.LogMessage* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyLogMessage(syncer.LogMessage* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.User* ConstructUser(syncer.User* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyUser(syncer.User* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.Thread* ConstructThread(syncer.Thread* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyThread(syncer.Thread* p0);

    /// <summary>
    /// The application is built in p0 from pointers to an API, a Database and a Delegate, a native
    /// string buffer and a one-byte bool. The flag arguments of StopApplication, SyncApplication
    /// and ConnectApplication are one-byte bools as well.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.Application* ConstructApplication(syncer.Application* p0, syncer.API* p1, syncer.Database* p2, syncer.Delegate* p3, std.NativeBufferBase* p4, [MarshalAs(UnmanagedType.U1)] bool p5);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void StopApplication(syncer.Application* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyApplication(syncer.Application* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void SyncApplication(syncer.Application* p0, [MarshalAs(UnmanagedType.U1)] bool p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool ConnectApplication(syncer.Application* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool HandleSyncerResponse(syncer.Application* p0, proto.api.SyncerResponse* p1, syncer.Source_Type p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void NotifySource(syncer.Application* p0, syncer.Source_Type p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool HandleApplicationRequest(syncer.Application* p0, std.NativeBufferBase* p1, std.NativeBufferBase* p2, std.NativeBufferBase* p3, std.NativeBufferBase* p4);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern uint CountLocalIndexes(syncer.LocalIndexes* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.Host* ConstructHost(syncer.Host* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool HandleGetElementFrame(syncer.Handlers* p0, proto.handlers.GetElementFrame_Request* p1, proto.handlers.GetElementFrame_Response* p2, syncer.Changes* p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.Changes* ConstructChanges(syncer.Changes* p0, syncer.Changes.Source p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void AddChangesData(syncer.Changes* p0, syncer.ChangesData* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.UnsavedChanges* ConstructUnsavedChanges(syncer.UnsavedChanges* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void CopyUnsavedChanges(syncer.UnsavedChanges* p0, syncer.UnsavedChanges* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void UpdatePresence(syncer.Presence* p0, syncer.Changes* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.ChangesData* ConstructChangesData(syncer.ChangesData* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.Payload* ConstructPayload(syncer.Payload* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyPayload(syncer.Payload* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.Session* ConstructSession(syncer.Session* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void CopySession(syncer.Session* p0, syncer.Session* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.Log* GetLog();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void AddLogChannel(syncer.Log* p0, std.LogChannelHolder* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void WriteLogMessage(syncer.Log* p0, syncer.LogMessage* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.UserPresence* ConstructUserPresence(syncer.UserPresence* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void CopyUserPresence(syncer.UserPresence* p0, syncer.UserPresence* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.Database* ConstructDatabase(syncer.Database* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyDatabase(syncer.Database* p0);

    /// <summary>
    /// Takes three native string buffers, two one-byte bools and two leveldb Status slots. A
    /// leveldb Status holds either success or an error code with a message, and the call returns a
    /// one-byte bool.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool OpenDatabase(syncer.Database* p0, std.NativeBufferBase* p1, std.NativeBufferBase* p2, std.NativeBufferBase* p3, [MarshalAs(UnmanagedType.U1)] bool p4, [MarshalAs(UnmanagedType.U1)] bool p5, leveldb.Status* p6, leveldb.Status* p7);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool WritePayload(syncer.Database* p0, syncer.Payload* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool ApplyPayload(syncer.Database* p0, syncer.Payload* p1, syncer.Changes* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool JoinPath(std.NativeBufferBase* p0, std.NativeBufferBase* p1, std.NativeBufferBase* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool ReadMessage(syncer.Database* p0, std.NativeBufferBase* p1, google.protobuf.Message* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool IsDatabaseOpen(syncer.Database* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void CloseDatabase(syncer.Database* p0);

    /// <summary>
    /// Reads exactly p2 bytes from p1, so embedded zero bytes are parsed as data and no terminator
    /// is needed. The size is an int, which caps a single parse at 2,147,483,647 bytes.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool ParseFromArray(google.protobuf.MessageLite* p0, void* p1, int p2);

    /// <summary>
    /// Grows the repeated field's capacity to at least p1 elements without changing its element
    /// count.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ReserveRepeatedField(google.protobuf.@internal.RepeatedPtrFieldBase* p0, int p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern std.NativeBufferBase* GetEmptyString();

    /// <summary>
    /// Compares at most p2 bytes and stops early at a zero byte in either string. The sign of the
    /// result gives the order, and zero means equal over that span.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int strncmp(sbyte* p0, sbyte* p1, uint p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern sbyte* CopyString(sbyte* p0);

    /// <summary>
    /// This is the narrow-path overload of OpenFile; it takes an sbyte* path followed by the same
    /// two ints.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("syncer.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern _iobuf* OpenFile(sbyte* p0, int p1, int p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool FlushFile(_iobuf* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.api.SyncerResponse* ConstructSyncerResponse(proto.api.SyncerResponse* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroySyncerResponse(proto.api.SyncerResponse* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.handlers.GetElementFrame_Response* ConstructGetElementFrameResponse(proto.handlers.GetElementFrame_Response* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyGetElementFrameResponse(proto.handlers.GetElementFrame_Response* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.handlers.GetElementFrame_Request* ConstructGetElementFrameRequest(proto.handlers.GetElementFrame_Request* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyGetElementFrameRequest(proto.handlers.GetElementFrame_Request* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.bridge.ToJs* ConstructToJs(proto.bridge.ToJs* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyToJs(proto.bridge.ToJs* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.bridge.ToJs_UpdateUnsavedChanges* ConstructUpdateUnsavedChanges(proto.bridge.ToJs_UpdateUnsavedChanges* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.bridge.ToJs_UpdateFromNetwork* ConstructUpdateFromNetwork(proto.bridge.ToJs_UpdateFromNetwork* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DeleteArray(void* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool SerializeBridgeMessage(int p0, proto.bridge.FromJsResponse* p1, std.NativeBufferBase* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.LoadData_Request_CellSectionLoad* ConstructCellSectionLoad(syncer.LoadData_Request_CellSectionLoad* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.LoadData_Request* ConstructLoadDataRequest(syncer.LoadData_Request* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void CopyLoadDataRequest(syncer.LoadData_Request* p0, syncer.LoadData_Request* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void MergeLoadDataRequest(syncer.LoadData_Request* p0, syncer.LoadData_Request* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.CallHandler_Response* ConstructCallHandlerResponse(syncer.CallHandler_Response* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void FlushApplication(syncer.Application* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.Message* ConstructMessage(syncer.Message* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyMessage(syncer.Message* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void CopyHost(syncer.Host* p0, syncer.Host* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool HandleLoadData(syncer.Handlers* p0, proto.handlers.LoadData_Request* p1, proto.handlers.LoadData_Response* p2, syncer.Changes* p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool CallHandler(syncer.Handlers* p0, proto.handlers.Handler p1, std.NativeBufferBase* p2, std.NativeBufferBase* p3, syncer.Changes* p4, [MarshalAs(UnmanagedType.U1)] bool p5);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.Document* ConstructDocument(syncer.Document* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyDocument(syncer.Document* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.LinkedAccountData* ConstructLinkedAccountData(syncer.LinkedAccountData* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.Section* ConstructSection(syncer.Section* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroySection(syncer.Section* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.LoadData_Request_BulkLoad* ConstructBulkLoad(syncer.LoadData_Request_BulkLoad* p0);

    /// <summary>
    /// The leveldb Slice passes by value as a pointer and a length that do not own the bytes. The
    /// bytes it refers to must stay alive and unchanged for the whole call.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.Type* ParseType(leveldb.Slice p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.UrlPrefixes* ConstructUrlPrefixes(syncer.UrlPrefixes* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ApplyRolloutState(syncer.Preferences* p0, proto.rollouts.RolloutState* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroySession(syncer.Session* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void AssignSession(syncer.Session* p0, syncer.Session* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.InitOptions* ConstructInitOptions(syncer.InitOptions* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyInitOptions(syncer.InitOptions* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool SerializeInitOptions(syncer.InitOptions* p0, [MarshalAs(UnmanagedType.U1)] bool p1, google.protobuf.io.ZeroCopyOutputStream* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.LoadData_Response* ConstructLoadDataResponse(syncer.LoadData_Response* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void CopyLoadDataResponse(syncer.LoadData_Response* p0, syncer.LoadData_Response* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern syncer.InitOptions_Environment* ConstructEnvironment(syncer.InitOptions_Environment* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool QueryAutocomplete(syncer.Autocomplete* p0, std.NativeBufferBase* p1, std.NativeBufferBase* p2);

    /// <summary>
    /// Wraps the std ostream at p1 as a protobuf output stream. p2 is the block size, and -1
    /// selects the library default. Output is buffered in blocks, so bytes reach the ostream only
    /// as blocks fill or when the wrapper is destroyed.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern google.protobuf.io.OstreamOutputStream* ConstructOstreamOutputStream(google.protobuf.io.OstreamOutputStream* p0, std.ostream* p1, int p2);

    /// <summary>
    /// Destroying the wrapper writes out any bytes still buffered. It must therefore run before the
    /// underlying ostream is flushed, closed or destroyed, or the tail of the data is lost.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyOstreamOutputStream(google.protobuf.io.OstreamOutputStream* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.api.ImportFileResponse* ConstructApiImportFileResponse(proto.api.ImportFileResponse* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyApiImportFileResponse(proto.api.ImportFileResponse* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.rollouts.RolloutState* ConstructRolloutState(proto.rollouts.RolloutState* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.handlers.LoadData_Request* ConstructHandlerLoadDataRequest(proto.handlers.LoadData_Request* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyHandlerLoadDataRequest(proto.handlers.LoadData_Request* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.handlers.LoadData_Response* ConstructHandlerLoadDataResponse(proto.handlers.LoadData_Response* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyHandlerLoadDataResponse(proto.handlers.LoadData_Response* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.bridge.FromJsResponse_PrintDocument* ConstructPrintDocumentResponse(proto.bridge.FromJsResponse_PrintDocument* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.bridge.ToJs_InvokeKeyboardShortcut* ConstructInvokeKeyboardShortcut(proto.bridge.ToJs_InvokeKeyboardShortcut* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.bridge.FromJsResponse* ConstructFromJsResponse(proto.bridge.FromJsResponse* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyFromJsResponse(proto.bridge.FromJsResponse* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.bridge.ToJs_OpenChatMole* ConstructOpenChatMole(proto.bridge.ToJs_OpenChatMole* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.bridge.ToJs_UpdateLinkedAccountData* ConstructUpdateLinkedAccountData(proto.bridge.ToJs_UpdateLinkedAccountData* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.bridge.FromJsResponse_ExportToFile* ConstructExportToFileResponse(proto.bridge.FromJsResponse_ExportToFile* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.bridge.FromJsResponse_ImportFile* ConstructBridgeImportFileResponse(proto.bridge.FromJsResponse_ImportFile* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.bridge.ToJs_FocusMessage* ConstructFocusMessage(proto.bridge.ToJs_FocusMessage* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.bridge.FromJs* ConstructFromJs(proto.bridge.FromJs* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DestroyFromJs(proto.bridge.FromJs* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool ParseFromJs(proto.bridge.FromJs* p0, std.NativeBufferBase* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern proto.bridge.ToJs_UpdateFromHandler* ConstructUpdateFromHandler(proto.bridge.ToJs_UpdateFromHandler* p0);

    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Calls the installed terminate handler, which ends the process and by default calls abort.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void terminate();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* _getFiberPtrId();

    /// <summary>
    /// Runs the C runtime's exit-time cleanup, such as atexit handlers and stream flushing, without
    /// ending the process.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _cexit();

    /// <summary>
    /// Suspends the calling thread for at least p0 milliseconds. A value of 0 gives up the rest of
    /// the time slice to any ready thread.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// Sets up the stack-protection cookie. It has to run before any function that checks the
    /// cookie returns, since a cookie that changes afterwards would make that check fail.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void __security_init_cookie();
}
