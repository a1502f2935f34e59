/*
 * Low-level helpers that let a managed class work directly on native runtime structures through
 * raw pointers and fixed byte offsets. They cover strings with an inline buffer, sized and 32-byte
 * aligned allocations, stream buffers with put-back, file streams, critical sections, reference
 * counts, tree nodes, and message objects whose presence bits sit in one flags word. Most methods
 * either forward to another routine or read and write fields at fixed offsets, so every pointer
 * passed in must point at an object with the matching layout. The byte-string helpers share one
 * rule: the size is at offset 16 and the capacity at offset 20, and the characters are stored
 * inline at offset 0 unless the capacity reaches 16, in which case offset 0 holds a pointer to
 * them. Allocation requests of 4096 bytes or more go through AllocateAligned, and smaller non-zero
 * requests go through @new.
 */
using System;
using std;
using syncer;
using syncer.@internal;
using a;
using google;
using proto;
using proto.api;
using proto.http;
using google.protobuf;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Ignores size and returns where unchanged, so the object is built in memory the caller
    /// already owns.
    /// </summary>
    internal unsafe static void* PlaceAt(uint size, void* where)
    {
        return where;
    }
    internal unsafe static void DestroyExceptionPtr(exception_ptr* self)
    {
        __ExceptionPtrDestroy(self);
    }
    /// <summary>
    /// Copies _Rhs into self through __ExceptionPtrCopy and returns self so that assignments can be
    /// chained.
    /// </summary>
    internal unsafe static exception_ptr* AssignExceptionPtr(exception_ptr* self, exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(self, _Rhs);
        return self;
    }
    internal static int GetIntMax()
    {
        return int.MaxValue;
    }
    /// <summary>
    /// Counts the bytes before the first zero byte. The do-while advances past the first byte only
    /// once that byte is known to be non-zero. Example: "abc" leaves cursor three bytes past _First
    /// and returns 3, and an empty string returns 0.
    /// </summary>
    internal unsafe static uint StrLength(sbyte* _First)
    {
        sbyte* cursor = _First;

        if (*_First != 0)
        {
            do
            {
                cursor++;
            } while (*cursor != 0);
        }
        return (uint)(int)(cursor - _First);
    }
    internal unsafe static void CopyChar(sbyte* _Left, sbyte* _Right)
    {
        *_Left = *_Right;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CharEquals(sbyte* _Left, sbyte* _Right)
    {
        return *_Left == *_Right;
    }
    internal unsafe static sbyte MetaToChar(int* _Meta)
    {
        return (sbyte)(*_Meta);
    }
    /// <summary>
    /// Casting through byte maps every character into 0..255, so a character never equals the -1
    /// returned by GetEofValue. Example: the byte 0xFF becomes 255, not -1.
    /// </summary>
    internal unsafe static int CharToMeta(sbyte* _Ch)
    {
        return (byte)(*_Ch);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool MetaEquals(int* _Left, int* _Right)
    {
        return *_Left == *_Right;
    }
    /// <summary>
    /// Maps the end-of-file value -1 to 0 and passes every other value through, so a successful
    /// call that was given -1 never reports -1 back.
    /// </summary>
    internal unsafe static int MetaToInt(int* _Meta)
    {
        int  value = *_Meta;
        int  result;

        if (value == -1)
        {
            result = 0;
        }
        else
        {
            result = value;
        }
        return result;
    }
    /// <summary>
    /// -1 is the end-of-file value that MetaToInt, StringBufferPutBack and FileBufferPutBack test
    /// against.
    /// </summary>
    internal static int GetEofValue()
    {
        return -1;
    }
    internal unsafe static void ReleaseContainerBase(_Container_base0* self)
    {

    }
    /// <summary>
    /// Clears the first word of self, leaves other untouched, and returns self.
    /// </summary>
    internal unsafe static _Container_base12* AssignContainerBase(_Container_base12* self, _Container_base12* other)
    {
        *(int*)self = 0;
        return self;
    }
    /// <summary>
    /// A null _Parent leaves self unchanged; otherwise the first word of the parent is copied into
    /// the iterator.
    /// </summary>
    internal unsafe static void CopyIteratorParent(_Iterator_base12* self, _Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(int*)self = *(int*)_Parent;
        }
    }
    internal static uint IdentitySize(uint _Count)
    {
        return _Count;
    }
    internal unsafe static void* AllocateBytes(uint _Bytes)
    {
        return @new(_Bytes);
    }
    internal static void AbortProgram()
    {
        abort();
    }
    /// <summary>
    /// Lays out the record as four 4-byte fields: level at 0, file at 4, line at 8 and function at
    /// 12. It then initializes the stream part at offset 16 through bgr. Text written by
    /// SetStreamSink, SetStreamFormat and SetStreamManipulator goes to the output stream at offset
    /// 32, and DisposeLogStream tears down the part at offset 16.
    /// </summary>
    internal unsafe static LogStream* InitLogStream(LogStream* self, LogLevel level, sbyte* file, int line, sbyte* function)
    {
        *(int*)self = (int)level;
        *(int*)((byte*)self + 4) = (int)file;
        *(int*)((byte*)self + 8) = line;
        *(int*)((byte*)self + 12) = (int)function;
        bgr((dd*)((byte*)self + 16), 3, 1);
        return self;
    }
    internal unsafe static void DisposeStreamBuffer(dd* self)
    {
        dd*  buffer = (dd*)((byte*)self + 104);

        bgq(buffer);
        DestroyIos((ios*)buffer);
    }
    internal unsafe static void DisposeLogStream(LogStream* self)
    {
        // Offset 16 plus 104 reaches the same member that DisposeStreamBuffer reaches when it is
        // given the stream part at offset 16. bgq is called on that member before DestroyIos tears
        // down the ios base.
        dd*  buffer = (dd*)((byte*)self + 16 + 104);

        bgq(buffer);
        DestroyIos((ios*)buffer);
    }
    /// <summary>
    /// Put-back into the buffer. It needs a non-null position above the GetBackPointer limit. It
    /// succeeds for -1, for a character equal to the previous one, or when bit 2 at offset 60 is
    /// clear, which allows an overwrite. In every other case it returns -1.
    /// </summary>
    internal unsafe static int StringBufferPutBack(stringbuf* self, int _Meta)
    {
        sbyte*  next = GetGetPointer((streambuf*)self);

        // Put-back is possible only when the get pointer is set and at least one character has
        // been read past the back limit.
        if (next != null && next > GetBackPointer((streambuf*)self))
        {
            if (-1 == _Meta || (sbyte)_Meta == *(next - 1) || (*(int*)((byte*)self + 60) & 2u) == 0u)
            {
                // The get pointer steps back one character. For -1 the character already there is
                // kept; otherwise it is overwritten with _Meta. Example: after reading "ab",
                // putting back 'b' moves the pointer onto 'b' and returns 'b'.
                BumpGetPointer((streambuf*)self, -1);
                if (-1 != _Meta)
                {
                    *GetGetPointer((streambuf*)self) = (sbyte)_Meta;
                }
                // A successful -1 request returns 0, so the caller can tell it apart from the -1
                // failure result.
                int  result;

                if (_Meta == -1)
                {
                    result = 0;
                }
                else
                {
                    result = _Meta;
                }
                return result;
            }
        }
        return -1;
    }
    internal unsafe static void ReleaseHandle(eh* self)
    {

    }
    internal unsafe static void ReleaseLocale(el* self)
    {

    }
    internal unsafe static void ReleaseString(ep* self)
    {

    }
    internal unsafe static sbyte* ReturnPointer(sbyte* _Val)
    {
        return _Val;
    }
    internal unsafe static void ReleaseBxty(ep._Bxty* self)
    {

    }
    /// <summary>
    /// A capacity of 16 or more at offset 20 means the characters live on the heap and offset 0
    /// holds a pointer to them. Below 16, they sit inline at offset 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsStringLong(ep* self)
    {
        return 16u <= (uint)(*(int*)((byte*)self + 20));
    }
    /// <summary>
    /// Returns self for an inline string and the stored pointer for a heap string, using the same
    /// threshold as IsStringLong.
    /// </summary>
    internal unsafe static sbyte* GetStringData(ep* self)
    {
        sbyte*   data;
        data = (sbyte*)self;
        if (16u <= (uint)(*(int*)((byte*)self + 20)))
        {
            data = *(sbyte**)self;
        }
        return data;
    }
    internal unsafe static NativeState* ReturnAllocator(NativeState* self, NativeState* _Al)
    {
        return self;
    }
    /// <summary>
    /// These casts reinterpret the same address as a string or an allocator; nothing is copied or
    /// checked.
    /// </summary>
    internal unsafe static ep* AsStringFromHandle(eh* self)
    {
        return (ep*)self;
    }
    internal unsafe static ep* AsStringFromHandleAlt(eh* self)
    {
        return (ep*)self;
    }
    internal unsafe static NativeState* AsAllocatorFromHandle(eh* self)
    {
        return (NativeState*)self;
    }
    internal unsafe static NativeState* AsAllocatorFromHandleAlt(eh* self)
    {
        return (NativeState*)self;
    }
    internal unsafe static void ReleaseHandleBlock(eh* self)
    {

    }
    internal unsafe static uint GetMaxSize(NativeBufferBase* self)
    {
        return 2147483647u;
    }
    /// <summary>
    /// Returns the pointer whose target is larger, and _Left on a tie. Example: values 3 and 7
    /// return _Right.
    /// </summary>
    internal unsafe static uint* MaxOfUintPointers(uint* _Left, uint* _Right)
    {
        uint*  larger;

        if (*_Left >= *_Right)
        {
            larger = _Left;
        }
        else
        {
            larger = _Right;
        }
        return larger;
    }
    internal unsafe static sbyte* AllocateCount(NativeState* self, uint _Count)
    {
        void*  block;

        if (_Count >= 4096u)
        {
            block = AllocateAligned(_Count);
        }
        else
        {
            if (_Count != 0u)
            {
                block = @new(_Count);
            }
            else
            {
                block = null;
            }
        }
        return (sbyte*)block;
    }
    /// <summary>
    /// Adds the 64-bit value at offset 8 to the one at offset 0.
    /// </summary>
    internal unsafe static long GetTotalSize(dy* self)
    {
        return *(long*)((byte*)self + 8) + *(long*)self;
    }
    internal unsafe static ep* AsStringFromLocale(el* self)
    {
        return (ep*)self;
    }
    internal unsafe static ep* AsStringFromLocaleAlt(el* self)
    {
        return (ep*)self;
    }
    internal unsafe static NativeState* AsAllocatorFromLocale(el* self)
    {
        return (NativeState*)self;
    }
    internal unsafe static NativeState* AsAllocatorFromLocaleAlt(el* self)
    {
        return (NativeState*)self;
    }
    internal unsafe static uint GetMaxAllocSize(NativeState* allocator)
    {
        return 4294967295u;
    }
    /// <summary>
    /// Builds the result bit by bit. The 1 bit of _Mode being clear gives 4, the 2 bit being clear
    /// adds 2, the 8 bit being set adds 8, and the 4 bit being set adds 16. Example: _Mode 0 gives
    /// 6, _Mode 3 gives 0, and _Mode 9 gives 2 plus 8, which is 10.
    /// </summary>
    internal static int BuildOpenMode(int _Mode)
    {
        int  none;
        int  initial;
        int  flags;

        none = 0;
        if ((_Mode & 1u) != 0)
        {
            initial = none;
        }
        else
        {
            initial = 4;
        }
        flags = initial;
        if ((_Mode & 2u) == 0)
        {
            flags = flags | 2;
        }
        if ((_Mode & 8u) != 0)
        {
            flags = flags | 8;
        }
        if ((_Mode & 4u) != 0)
        {
            flags = flags | 16;
        }
        return flags;
    }
    internal unsafe static NativeState* ReturnAllocatorRef(NativeState* self)
    {
        return self;
    }
    /// <summary>
    /// Writes value as a zero-terminated byte string to the output stream at offset 32, then
    /// returns self so that writes can be chained.
    /// </summary>
    internal unsafe static LogStream* SetStreamSink(LogStream* self, bg* value)
    {
        WriteCString((ostream*)((byte*)self + 32), (sbyte*)value);
        return self;
    }
    /// <summary>
    /// Returns _Left whenever *_Right is greater than or equal to *_Left, so the result points at
    /// the smaller value, or at _Left on a tie. Example: values 3 and 7 return _Left, and values 7
    /// and 3 return _Right.
    /// </summary>
    internal unsafe static uint* MaxOfUintRefs(uint* _Left, uint* _Right)
    {
        uint*  chosen;

        if (*_Right >= *_Left)
        {
            chosen = _Left;
        }
        else
        {
            chosen = _Right;
        }
        return chosen;
    }
    internal unsafe static sbyte* ReturnCharPointer(sbyte* _Ptr)
    {
        return _Ptr;
    }
    /// <summary>
    /// Compares the stored addresses themselves, not the characters they point to, and returns the
    /// slot holding the higher address; _Left wins a tie.
    /// </summary>
    internal unsafe static sbyte** MaxOfCharPointers(sbyte** _Left, sbyte** _Right)
    {
        sbyte**  larger;

        if (*_Left >= *_Right)
        {
            larger = _Left;
        }
        else
        {
            larger = _Right;
        }
        return larger;
    }
    internal unsafe static sbyte* ReturnCharValue(sbyte* _Val)
    {
        return _Val;
    }
    internal unsafe static sbyte** ReturnCharPointerRef(sbyte** _Val)
    {
        return _Val;
    }
    internal unsafe static void ReleasePointerSlot(NativeState* allocator, sbyte** _Ptr)
    {

    }
    /// <summary>
    /// Copies one 4-byte pointer value from source into the slot; the allocator argument is not
    /// read.
    /// </summary>
    internal unsafe static void CopyPointerSlot(NativeState* allocator, sbyte** _Ptr, sbyte** source)
    {
        *(int*)_Ptr = *(int*)source;
    }
    internal unsafe static void* AllocateBytesChecked(uint _Bytes)
    {
        if (_Bytes >= 4096u)
        {
            return AllocateAligned(_Bytes);
        }
        if (_Bytes != 0u)
        {
            return @new(_Bytes);
        }
        return null;
    }
    internal unsafe static ep._Bxty* ReturnBxty(ep._Bxty* self)
    {
        return self;
    }
    internal unsafe static NativeState* ReturnAllocatorArg(NativeState* _Arg)
    {
        return _Arg;
    }
    internal unsafe static sbyte** ReturnPointerArg(sbyte** _Arg)
    {
        return _Arg;
    }
    internal unsafe static void* AllocateAligned(uint _Bytes)
    {
        uint   padded;
        uint   size;
        void*  block;
        void*   aligned;

        padded = _Bytes + 35u;
        if (padded > _Bytes)
        {
            size = padded;
        }
        else
        {
            size = uint.MaxValue;
        }
        padded = size;
        block = @new(padded);
        if (block != null)
        {
            // Adding 35 and clearing the low five bits gives an address 4 to 35 bytes past block.
            // Example: block 0x1008 plus 35 is 0x102B, which masks to 0x1020. The original 0x1008
            // is then stored at 0x101C, so the block can be found again from the aligned pointer.
            aligned = unchecked((void*)(((ulong)block + 35u) & 0xffffffe0u));
            *(int*)((byte*)aligned - 4) = (int)block;
            return aligned;
        }
        _invalid_parameter_noinfo_noreturn();
        return null;
    }
    /// <summary>
    /// A non-zero byte at offset 4 reports that the sentry succeeded.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool SentryIsOk(ostream.sentry* self)
    {
        return *(byte*)((byte*)self + 4) != 0;
    }
    /// <summary>
    /// memmove handles overlapping ranges, so _First1 and _First2 may share memory.
    /// </summary>
    internal static unsafe sbyte* MoveBytes(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        return (sbyte*)memmove(_First1, _First2, _Count);
    }
    /// <summary>
    /// Returns self without copying anything from other.
    /// </summary>
    internal static unsafe il* AssignIl(il* self, il* other)
    {
        return self;
    }
    /// <summary>
    /// Negative HRESULT values are failures and go to _com_issue_error; zero and positive values
    /// return normally.
    /// </summary>
    internal static void ThrowIfFailed(int hr)
    {
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
    }
    internal unsafe static _variant_t* CopyVariant(_variant_t* self, _variant_t* varSrc)
    {
        int  result;

        // VariantInit leaves self empty so that VariantCopy does not clear whatever bytes were
        // there before. A failing copy is reported through _com_issue_error.
        VariantInit((tagVARIANT*)self);
        result = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        if (result < 0)
        {
            _com_issue_error(result);
        }
        return self;
    }
    internal static void AbortUnavailable()
    {
        abort();
    }
    /// <summary>
    /// The word at offset 52 holds presence bits. Each setter sets one bit, and the two-argument
    /// setters also store the value in that bit's field. Example: SetDeviceType sets the 1 bit and
    /// writes offset 20.
    /// </summary>
    internal unsafe static void SetDeviceFlagOne(proto.api.DeviceVersion* self)
    {
        *(int*)((byte*)self + 52) |= 1;
    }
    internal unsafe static void SetDeviceType(proto.api.DeviceVersion* self, Device_Type value)
    {
        *(int*)((byte*)self + 52) |= 1;
        *(int*)((byte*)self + 20) = (int)value;
    }
    internal unsafe static void SetDeviceFlagEight(proto.api.DeviceVersion* self)
    {
        *(int*)((byte*)self + 52) |= 8;
    }
    internal unsafe static void SetDeviceFlagSixteen(proto.api.DeviceVersion* self)
    {
        *(int*)((byte*)self + 52) |= 16;
    }
    internal unsafe static void SetDeviceFlagThirtyTwo(proto.api.DeviceVersion* self)
    {
        *(int*)((byte*)self + 52) |= 32;
    }
    internal unsafe static void SetDeviceFlagSixtyFour(proto.api.DeviceVersion* self)
    {
        *(int*)((byte*)self + 52) |= 64;
    }
    /// <summary>
    /// Marks the 64 bit and writes value at offset 24.
    /// </summary>
    internal unsafe static void SetDeviceSixtyFour(proto.api.DeviceVersion* self, int value)
    {
        *(int*)((byte*)self + 52) |= 64;
        *(int*)((byte*)self + 24) = value;
    }
    internal unsafe static void SetDeviceFlag128(proto.api.DeviceVersion* self)
    {
        *(int*)((byte*)self + 52) |= 128;
    }
    internal unsafe static void SetDeviceFlag512(proto.api.DeviceVersion* self)
    {
        *(int*)((byte*)self + 52) |= 512;
    }
    /// <summary>
    /// Marks the 512 bit and writes value at offset 44.
    /// </summary>
    internal unsafe static void SetDeviceVersionValue(proto.api.DeviceVersion* self, int value)
    {
        *(int*)((byte*)self + 52) |= 512;
        *(int*)((byte*)self + 44) = value;
    }
    /// <summary>
    /// Gives the two-letter ISO 639-1 code of the current culture's language, such as "en" for
    /// English cultures.
    /// </summary>
    internal static string GetLocale()
    {
       return System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
    }
    /// <summary>
    /// Reads the size stored at offset 16.
    /// </summary>
    internal unsafe static uint GetStringLength(NativeBufferBase* self)
    {
        return *(uint*)((byte*)self + 16);
    }
    /// <summary>
    /// Uses the same inline-or-heap rule as GetStringData, with the 16 threshold.
    /// </summary>
    internal unsafe static sbyte* GetStringPointer(NativeBufferBase* self)
    {
        sbyte*  data;
        data = (sbyte*)self;
        if (16u <= (uint)(*(int*)((byte*)self + 20)))
        {
            data = *(sbyte**)self;
        }
        return data;
    }
    internal unsafe static NativeBufferBase* AssignString(NativeBufferBase* self, NativeBufferBase* _Right)
    {
        CopyAssignString(self, _Right);
        return self;
    }
    internal unsafe static NativeBufferBase* CopyAssignString(NativeBufferBase* self, NativeBufferBase* _Right)
    {
        // Self-assignment is skipped so AssignChars never reads from the buffer it is writing.
        if (self != _Right)
        {
            sbyte*  data;
            data = (sbyte*)_Right;
            if (16u <= (uint)(*(int*)((byte*)_Right + 20)))
            {
                data = *(sbyte**)_Right;
            }
            // Copies exactly the size at offset 16, so zero bytes inside _Right are copied too.
            AssignChars(self, data, (uint)(*(int*)((byte*)_Right + 16)));
        }
        return self;
    }
    /// <summary>
    /// An offset equal to the size passes, and only a larger one reaches bkm. Example: for size 5,
    /// offset 5 passes and offset 6 calls bkm.
    /// </summary>
    internal unsafe static void CheckOffset(ep* self, uint _Off)
    {
        if (*(uint*)((byte*)self + 16) < _Off)
        {
            bkm();
        }
    }
    internal unsafe static sbyte* GetStringPointerAlt(ep* self)
    {
        sbyte*  data;
        data = (sbyte*)self;
        if (16u <= (uint)(*(int*)((byte*)self + 20)))
        {
            data = *(sbyte**)self;
        }
        return data;
    }
    internal unsafe static void ReleaseHandleWithAllocator(eh* self, NativeState* _Al)
    {

    }
    /// <summary>
    /// Leaves an empty inline string: size 0, capacity 15 (below the 16 threshold, so the data is
    /// read from self), and a first byte of 0 as the terminator.
    /// </summary>
    internal unsafe static void ResetString(NativeBufferBase* self)
    {
        *(int*)((byte*)self + 16) = 0;
        *(int*)((byte*)self + 20) = 15;
        *(sbyte*)self = 0;
    }
    internal unsafe static LogStream* SetStreamFormat(LogStream* self, bf* value)
    {
        WriteCString((ostream*)((byte*)self + 32), (sbyte*)value);
        return self;
    }
    internal unsafe static LogStream* SetStreamManipulator(LogStream* self, ba* value)
    {
        WriteCString((ostream*)((byte*)self + 32), (sbyte*)value);
        return self;
    }
    internal unsafe static NativeBufferBase* ReturnStringRef(NativeBufferBase* _Val)
    {
        return _Val;
    }
    internal unsafe static void ReleaseAllocatorPair(NativeState* _Left, NativeState* _Right)
    {

    }
    internal unsafe static NativeBufferBase* ReturnStringValue(NativeBufferBase* _Val)
    {
        return _Val;
    }
    internal unsafe static void ReleaseAllocatorPairAlt(NativeState* _Left, NativeState* _Right)
    {

    }
    internal unsafe static ep* ReturnStringArg(ep* _Val)
    {
        return _Val;
    }
    internal unsafe static void ReleaseAllocatorWithTag(NativeState* _Left, NativeState* _Right, AllocatorTag tag)
    {

    }
    internal unsafe static void ReleaseAllocatorWithTagAlt(NativeState* left, NativeState* right, AllocatorTag tag)
    {

    }
    /// <summary>
    /// _N counts 2-byte characters, so memmove receives _N * 2 bytes; overlapping ranges are
    /// handled.
    /// </summary>
    internal unsafe static char* wmemmove(char* _S1, char* _S2, uint _N)
    {
        return (char*)memmove((void*)_S1, (void*) _S2, _N * 2);
    }
    /// <summary>
    /// Walks both ranges with one cursor over _First2 and reads the _First1 byte at the same
    /// distance through offset. Bytes compare as unsigned, so 0x80 is greater than 0x7F. The result
    /// is -1, 0 or 1 at the first difference, and a zero _Count returns 0 without reading. Example:
    /// "abd" against "abc" with count 3 returns 1 at the third byte.
    /// </summary>
    internal unsafe static int CompareBytes(sbyte* _First1, sbyte* _First2, uint _Count)
    {
        byte   right;
        byte   left;
        sbyte*  cursor;
        int  result;
        int  offset;
        uint   remaining;

        offset = (int)((byte*)_First1 - (byte*)_First2);
        remaining = _Count;
        cursor = _First2;
        result = 0;
        if (_Count != 0u)
        {
            left = (byte)(*_First1);
            right = (byte)(*_First2);
            while (true)
            {
                if (left < right)
                {
                    result = -1;
                    break;
                }
                if (left > right)
                {
                    result = 1;
                    break;
                }
                // Stops after the last byte without advancing, so no byte beyond _Count is read.
                if (remaining == 1u)
                {
                    break;
                }
                remaining--;
                cursor++;
                left = *(byte*)(offset + cursor);
                right = (byte)(*cursor);
            }
        }
        return result;
    }
    /// <summary>
    /// Returns a pointer to the first byte equal to *_Ch among the first _Count bytes, or null if
    /// none matches or _Count is zero. The loop stops on a match or on the last byte, and the check
    /// after it decides which case occurred. Example: "abc" with count 3 and 'c' stops on the last
    /// byte and returns _First + 2.
    /// </summary>
    internal unsafe static sbyte* FindByte(sbyte* _First, uint _Count, sbyte* _Ch)
    {
        sbyte*   cursor;
        uint   remaining;
        sbyte   target;
        sbyte*  found;
        int  value;

        remaining = _Count;
        value = *_Ch;
        cursor = _First;
        found = null;
        if (_Count != 0u)
        {
            target = (sbyte)value;
            while (*cursor != target && remaining != 1u)
            {
                remaining--;
                cursor++;
            }
            if (*cursor == target)
            {
                found = cursor;
            }
        }
        return found;
    }
    internal unsafe static void ReleaseIterator(_Iterator_base0* self, void* container)
    {

    }
    internal static uint IdentityLength(uint _Len)
    {
        return _Len;
    }
    /// <summary>
    /// Sets both counters, at offsets 4 and 8, to 1.
    /// </summary>
    internal unsafe static _Ref_count_base* InitRefCount(_Ref_count_base* self)
    {
        *(int*)((byte*)self + 4) = 1;
        *(int*)((byte*)self + 8) = 1;
        return self;
    }
    internal unsafe static void ReleaseRefCount(_Ref_count_base* self)
    {

    }
    /// <summary>
    /// Returns null whatever type is asked for.
    /// </summary>
    internal unsafe static void* GetRefTypeInfo(_Ref_count_base* self, type_info* typeInfo)
    {
        return null;
    }
    /// <summary>
    /// fgetc returns -1 at end of file or on error. In that case false is returned and *_Byte is
    /// left as it was.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ReadByte(sbyte* _Byte, _iobuf* _File)
    {
        int  value = fgetc(_File);

        if (value == -1)
        {
            return false;
        }
        *_Byte = (sbyte)value;
        return true;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool WriteByte(sbyte _Byte, _iobuf* _File)
    {
        int  written;

        if (fputc(_Byte, _File) == -1)
        {
            written = 0;
        }
        else
        {
            written = 1;
        }
        return (byte)written != 0;
    }
    /// <summary>
    /// The byte is passed to ungetc as unsigned, so 0xFF is pushed back as 255 and is not confused
    /// with -1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool UngetByte(sbyte* _Byte, _iobuf* _File)
    {
        int  restored;

        if (ungetc(*(byte*)_Byte, _File) == -1)
        {
            restored = 0;
        }
        else
        {
            restored = 1;
        }
        return (byte)restored != 0;
    }
    internal static void AbortFileError()
    {
        abort();
    }
    /// <summary>
    /// A spin count of 1024 lets EnterCriticalSection spin before it waits. This must run before
    /// EnterMutex, LeaveMutex or AcquireLock use the section, and DeleteMutex must come after the
    /// last of them.
    /// </summary>
    internal unsafe static Mutex* InitMutex(Mutex* self)
    {
        _RTL_CRITICAL_SECTION*   section;

        section = (_RTL_CRITICAL_SECTION*)self;
        InitializeCriticalSectionAndSpinCount(section, 1024u);
        return self;
    }
    internal unsafe static void DeleteMutex(Mutex* self)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
    }
    internal unsafe static void EnterMutex(Mutex* self)
    {
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)self);
    }
    internal unsafe static void LeaveMutex(Mutex* self)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)self);
    }
    /// <summary>
    /// Stores the mutex pointer in the lock's first word before entering, so ReleaseLock can leave
    /// the same section without being given the mutex again. Each AcquireLock is matched by one
    /// ReleaseLock on the same lock.
    /// </summary>
    internal unsafe static Lock* AcquireLock(Lock* self, Mutex* mutex)
    {
        *(int*)self = (int)mutex;
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)mutex);
        return self;
    }
    internal unsafe static void ReleaseLock(Lock* self)
    {
        LeaveCriticalSection(*(_RTL_CRITICAL_SECTION**)self);
    }
    internal unsafe static void SetRequestFlagOne(proto.api.ObjectRequest* self)
    {
        *(int*)((byte*)self + 84) |= 1;
    }
    internal unsafe static proto.api.DeviceVersion* GetOrCreateDeviceVersion(proto.api.ObjectRequest* self)
    {
        *(int*)((byte*)self + 84) |= 1;
        if (*(int*)((byte*)self + 8) == 0)
        {
            proto.api.DeviceVersion*   created;
            proto.api.DeviceVersion*   block;
            bool  constructed = false;

            block = (proto.api.DeviceVersion*)@new(56u);
            try
            {
                if (block != null)
                {
                    created = ConstructDeviceVersion(block);
                }
                else
                {
                    created = null;
                }
                constructed = true;
            }
            finally
            {
                // If ConstructDeviceVersion throws, the raw block is freed here. Otherwise the
                // constructed object is stored at offset 8 and owned from there.
                if (!constructed)
                {
                    delete(block, 56u);
                }
            }
            *(int*)((byte*)self + 8) = (int)created;
        }
        return *(proto.api.DeviceVersion**)((byte*)self + 8);
    }
    /// <summary>
    /// Builds a new 212-byte object from the int at offset 4 and the strings at offsets 8, 32, 56
    /// and 188 of self. Every call makes a fresh object, which the caller then holds.
    /// </summary>
    internal unsafe static API* CreateApi(WindowsAPI* self)
    {
        WindowsAPI*   block;
        API*  created;
        bool  constructed = false;

        // Same pattern as the device version: the 212-byte block is freed only when ConstructWindowsApi throws.
        block = (WindowsAPI*)@new(212u);
        try
        {
            if (block != null)
            {
                created = (API*)ConstructWindowsApi(block, *(int*)((byte*)self + 4), (NativeBufferBase*)((byte*)self + 8), (NativeBufferBase*)((byte*)self + 32), (NativeBufferBase*)((byte*)self + 56), (NativeBufferBase*)((byte*)self + 188));
            }
            else
            {
                created = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(block, 212u);
            }
        }
        return created;
    }
    /// <summary>
    /// self is not read; the version is filled from the shared DeviceVersion.Instance().
    /// </summary>
    internal unsafe static void FillDeviceVersion(WindowsAPI* self, proto.api.DeviceVersion* version)
    {
        DeviceVersion.Instance().GetDeviceVersion(version);
    }
    /// <summary>
    /// Forwards every argument to SendApiMessage unchanged and returns its result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool SendMessage(WindowsAPI* self, NativeBufferBase* path, NativeBufferBase* method, Message* message, [MarshalAs(UnmanagedType.U1)] bool flag, int* status)
    {
        return SendApiMessage(self, path, method, message, flag, status);
    }
    /// <summary>
    /// Follows the same teardown order as DisposeStreamBuffer, with bny releasing the member at
    /// offset 104 before DestroyIos.
    /// </summary>
    internal unsafe static void DisposeAdt(adt* self)
    {
        adt*  buffer = (adt*)((byte*)self + 104);

        bny(buffer);
        DestroyIos((ios*)buffer);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IteratorNotEquals(adu* self, adu* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }
    /// <summary>
    /// The node's value sits 16 bytes past the node pointer held in the iterator's first word.
    /// </summary>
    internal unsafe static adl* GetIteratorNode(adu* self)
    {
        return (adl*)(*(byte**)self + 16);
    }
    internal unsafe static adu* CopyIteratorFromRoot(adv* self, adu* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }
    /// <summary>
    /// Zeroes both words, then stores the result of bsj as the first word; the second word stays 0.
    /// </summary>
    internal unsafe static ads* InitTree(ads* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)self = bsj((aee*)self);
        return self;
    }
    /// <summary>
    /// Indexes 2-byte characters from the start pointer at offset 0. _Pos must stay below the end
    /// pointer at offset 4, because that limit is not checked here.
    /// </summary>
    internal unsafe static char* GetCharAt(adx* self, uint _Pos)
    {
        return *(char**)self + _Pos;
    }
    internal unsafe static acu* GetEndIterator(adx* self, acu* result)
    {
        *(int*)result = *(int*)((byte*)self + 4);
        return result;
    }
    internal unsafe static acu* GetBeginIterator(adx* self, acu* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }
    internal unsafe static std.aa.__l2.ade* InitIteratorFromThis(std.aa.__l2.ade* self, adx* _This)
    {
        *(int*)self = (int)_This;
        return self;
    }
    internal unsafe static void ReleaseBuffer(adx* self)
    {
        bpm(self);
    }
    /// <summary>
    /// Zeroes three pointer words, giving an empty buffer whose begin and end, at offsets 0 and 4,
    /// are equal.
    /// </summary>
    internal unsafe static adx* InitBuffer(adx* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasNodes(adl* self)
    {
        int  present;

        if (*(int*)self == 0)
        {
            present = 0;
        }
        else
        {
            present = 1;
        }
        return (byte)present != 0;
    }
    /// <summary>
    /// Only the word at offset 4 is released through blg, and only when it is non-zero.
    /// </summary>
    internal unsafe static void ReleaseNodes(adl* self)
    {
        uint   nodes;

        nodes = *(uint*)((byte*)self + 4);
        if (nodes != 0u)
        {
            blg(nodes);
        }
    }
    /// <summary>
    /// Takes both words from _Right and zeroes them there, so that afterwards only self releases
    /// them through ReleaseNodes.
    /// </summary>
    internal unsafe static adl* MoveNodes(adl* self, adl* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((byte*)self + 4) = *(int*)((byte*)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((byte*)_Right + 4) = 0;
        return self;
    }
    internal unsafe static adl* InitNodes(adl* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }
    internal unsafe static uint GetSizeOfDh(dh* self)
    {
        return *(uint*)((byte*)self + 16);
    }
    /// <summary>
    /// Wide-character variant with a threshold of 8 instead of 16: capacities below 8 keep the
    /// 2-byte characters inline at offset 0. The size is at offset 16.
    /// </summary>
    internal unsafe static char* GetDhData(dh* self)
    {
        char*   data;
        data = (char*)self;
        if (8u <= (uint)(*(int*)((byte*)self + 20)))
        {
            data = *(char**)self;
        }
        return data;
    }
    /// <summary>
    /// The length excludes the terminator. For example, "abc" passes 3 to FindInBuffer.
    /// </summary>
    internal unsafe static uint FindCString(NativeBufferBase* self, sbyte* _Ptr, uint _Off)
    {
        sbyte* end;
        int cmp = *_Ptr;
        end = _Ptr;

        // Measures _Ptr up to its terminator; an empty needle gives length 0.
        if (cmp != 0)
        {
            do
            {
                end++;
                cmp = *end;
            } while (cmp != 0);
        }

        sbyte*  data;
        int  length;
        length = (int)(end - _Ptr);
        data = (sbyte*)self;
        if (16u <= (uint)(*(int*)((byte*)self + 20)))
        {
            data = *(sbyte**)self;
        }
        // Passes the haystack's data and size, the start offset _Off and the measured needle
        // length, and returns whatever FindInBuffer returns.
        return FindInBuffer(data, (uint)(*(int*)((byte*)self + 16)), _Off, _Ptr, (uint)length);
    }
    internal unsafe static sbyte* GetStringData(NativeBufferBase* self)
    {
        sbyte*  data;
        data = (sbyte*)self;
        if (16u <= (uint)(*(int*)((byte*)self + 20)))
        {
            data = *(sbyte**)self;
        }
        return data;
    }
    /// <summary>
    /// Measures _Ptr up to its zero terminator and copies that many bytes through AssignChars; the
    /// terminator itself is not counted.
    /// </summary>
    internal unsafe static NativeBufferBase* AssignCStringAlt(NativeBufferBase* self, sbyte* _Ptr)
    {
        sbyte*  end;
        int cmp = *_Ptr;
        end = _Ptr;

        if (cmp != 0)
        {
            do
            {
                end++;
                cmp = *end;
            } while (cmp != 0);
        }

        int  length;

        length = (int)(end - _Ptr);
        return AssignChars(self, _Ptr, (uint)length);
    }
    /// <summary>
    /// Measures _Ptr the same way as AssignCStringAlt, then appends through AppendChars. Example:
    /// "xy" appends 2 bytes.
    /// </summary>
    internal unsafe static NativeBufferBase* AppendCString(NativeBufferBase* self, sbyte* _Ptr)
    {
        sbyte*  end;
        int  length;

        end = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }
        length = (int)(end - _Ptr);
        return AppendChars(self, _Ptr, (uint)length);
    }
    /// <summary>
    /// Reads _Right's data with the 16 inline rule and appends its full size from offset 16.
    /// </summary>
    internal unsafe static NativeBufferBase* AppendStringRef(NativeBufferBase* self, NativeBufferBase* _Right)
    {
        sbyte*  data;
        data = (sbyte*)_Right;
        if (16u <= (uint)(*(int*)((byte*)_Right + 20)))
        {
            data = *(sbyte**)_Right;
        }
        return AppendChars(self, data, (uint)(*(int*)((byte*)_Right + 16)));
    }
    internal unsafe static ex* ReturnExRef(ex* self)
    {
        return self;
    }
    internal unsafe static void ImbueLocale(filebuf* self, locale* _Loc)
    {
        codecvt*  facet;

        facet = UseCodecvtFacet(_Loc);
        // Offset 56 is zero whenever AlwaysNoConversion reports true for the facet.
        // FileBufferPutBack relies on that zero to push characters straight back with ungetc.
        if (AlwaysNoConversion((codecvt_base*)facet))
        {
            *(int*)((byte*)self + 56) = 0;
        }
        else
        {
            *(int*)((byte*)self + 56) = (int)facet;
            InitStreamBuffer((streambuf*)self);
        }
    }
    /// <summary>
    /// Works only when a file is attached at offset 76, and otherwise returns null. A null buffer
    /// with a zero count passes mode 4 to setvbuf, and any other pair passes mode 0; in the
    /// Microsoft C runtime these are the unbuffered and fully buffered modes. When setvbuf
    /// succeeds, the buffer is initialized again with the same file before self is returned.
    /// </summary>
    internal unsafe static streambuf* SetBuffer(filebuf* self, sbyte* _Buffer, long _Count)
    {
        int  mode;
        uint   file;

        file = *(uint*)((byte*)self + 76);
        if (file != 0u)
        {
            if (_Buffer == null && _Count == 0L)
            {
                mode = 4;
            }
            else
            {
                mode = 0;
            }
            if (setvbuf((_iobuf*)file, _Buffer, mode, (uint)_Count) == 0)
            {
                InitFileBuffer(self, *(_iobuf**)((byte*)self + 76), filebuf._Initfl._Openfl);
                return (streambuf*)self;
            }
        }
        return null;
    }
    /// <summary>
    /// Tries three ways in order. First, if a character has been read and it equals _Meta, or _Meta
    /// is -1, the get pointer just steps back. Otherwise, with a file open and a real character, a
    /// zero at offset 56 lets ungetc push the byte back into the file. If that fails or a facet is
    /// set, the byte goes into the one-byte slot at offset 60 and SetPutBackArea makes it the next
    /// character read.
    /// </summary>
    internal unsafe static int FileBufferPutBack(filebuf* self, int _Meta)
    {
        sbyte*   slot;
        void*   file;

        if (GetGetPointer((streambuf*)self) != null && GetBackPointer((streambuf*)self) < GetGetPointer((streambuf*)self))
        {
            if (-1 == _Meta || (byte)*(GetGetPointer((streambuf*)self) - 1) == _Meta)
            {
                DecrementGetPointer((streambuf*)self);
                int  result;

                if (_Meta == -1)
                {
                    result = 0;
                }
                else
                {
                    result = _Meta;
                }
                return result;
            }
        }
        file = (void*)(*(int*)((byte*)self + 76));
        if (file != null && -1 != _Meta)
        {
            if (*(int*)((byte*)self + 56) == 0)
            {
                _iobuf*  stream = (_iobuf*)file;
                int  restored;

                if (ungetc((byte)_Meta, stream) == -1)
                {
                    restored = 0;
                }
                else
                {
                    restored = 1;
                }
                if ((byte)restored != 0)
                {
                    return _Meta;
                }
            }
            slot = (sbyte*)self + 60;
            // When the get pointer already points at the slot, the slot is in use as the get area,
            // so a second put-back is refused with -1.
            if (GetGetPointer((streambuf*)self) != slot)
            {
                *slot = (sbyte)_Meta;
                SetPutBackArea(self);
                return _Meta;
            }
            return -1;
        }
        return -1;
    }
    /// <summary>
    /// Does nothing when no file is attached at offset 76. LockStream and UnlockStream are paired
    /// on the same file.
    /// </summary>
    internal unsafe static void UnlockStream(filebuf* self)
    {
        uint   file;

        file = *(uint*)((byte*)self + 76);
        if (file != 0u)
        {
            _unlock_file((_iobuf*)file);
        }
    }
    internal unsafe static void LockStream(filebuf* self)
    {
        uint   file;

        file = *(uint*)((byte*)self + 76);
        if (file != 0u)
        {
            _lock_file((_iobuf*)file);
        }
    }
    internal unsafe static aeb* InitPosition(aeb* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }
    internal unsafe static void ReleaseEg(eg* self)
    {

    }
    internal unsafe static void ReleaseEk(ek* self)
    {

    }
    internal unsafe static void ReleaseEo(eo* self)
    {

    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IteratorEquals(adu* self, adu* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }
    /// <summary>
    /// Stores only the node pointer; _Plist is not kept.
    /// </summary>
    internal unsafe static adu* InitIteratorFromNode(adu* self, aec* _Pnode, aed* _Plist)
    {
        *(int*)self = (int)_Pnode;
        return self;
    }
    /// <summary>
    /// These three accessors read the pointer held in self's first word and return its word 2, 0 or
    /// 1. DestroyTreeNodes recurses through word 2 (offset 8) and loops through word 0.
    /// </summary>
    internal unsafe static aec** GetLeftChildSlot(aed* self)
    {
        return *(aec***)self + 2;
    }
    internal unsafe static aec** GetRootSlot(aed* self)
    {
        return *(aec***)self;
    }
    internal unsafe static aec** GetRightChildSlot(aed* self)
    {
        return *(aec***)self + 1;
    }
    internal unsafe static aed* AsTreeHeader(aee* self)
    {
        return (aed*)self;
    }
    /// <summary>
    /// Hands the pointer in self's first word to btu.
    /// </summary>
    internal unsafe static void ClearTree(aee* self)
    {
        btu((aen*)self, *(aec**)self);
    }
    /// <summary>
    /// Frees every node reachable from _Rootnode, stopping at nodes whose byte at offset 13 is
    /// non-zero. It recurses into the child at offset 8 and loops along the child at offset 0, so
    /// the recursion depth follows only one side. Before freeing each node through btu, it releases
    /// the node's word at offset 20 through blg when that word is non-zero.
    /// </summary>
    internal unsafe static void DestroyTreeNodes(adv* self, aec* _Rootnode)
    {
        aec*  next;
        uint   value;

        next = _Rootnode;
        if (*(sbyte*)((byte*)_Rootnode + 13) == 0)
        {
            do
            {
                DestroyTreeNodes(self, *(aec**)((byte*)next + 8));
                // The child at offset 0 is saved before btu frees the node, so the node's fields
                // are never read after it is freed.
                next = *(aec**)next;
                value = *(uint*)((byte*)_Rootnode + 16 + 4);
                if (value != 0u)
                {
                    blg(value);
                }
                btu((aen*)self, _Rootnode);
                _Rootnode = next;
            } while (*(sbyte*)((byte*)next + 13) == 0);
        }
    }
}
