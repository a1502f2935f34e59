internal partial class Module1
{
    /// <summary>
    /// Stores the pointer it as a 32-bit int in the first word of f and returns f, so the call can
    /// be used inside a larger expression. Nothing else in f is written.
    /// </summary>
    internal static unsafe google.protobuf.@internal.ArrayIterator* InitFromPointer(google.protobuf.@internal.ArrayIterator* f, void** it)
    {
        *(int*)(byte*)f = (int)it;
        return f;
    }

    /// <summary>
    /// Measures a zero-terminated string and passes the pointer and length to InsertChars. The
    /// terminator is not counted, and _Ptr must not be null.
    /// </summary>
    internal static unsafe std.NativeBufferBase* InsertCString(std.NativeBufferBase* f, uint _Off, sbyte* _Ptr)
    {
        // The scan starts at _Ptr itself, so an empty string leaves end at _Ptr and gives a length
        // of 0. For "abc" the loop advances end three times, stopping on the terminator, and the
        // length is 3.
        sbyte* end = _Ptr;
        if (_Ptr[0] != 0)
        {
            do end++;
            while (end[0] != 0);
        }
        // The distance between the terminator and the start is the character count. It is passed
        // to InsertChars as an unsigned length with _Off unchanged.
        int length = (int)(end - _Ptr);
        return InsertChars(f, _Off, _Ptr, (uint)length);
    }

    /// <summary>
    /// Reads the word at offset +4 of the header. A zero there means there is nothing to hand to
    /// blg, so the call is skipped; any other value is passed to blg as it stands.
    /// </summary>
    internal static unsafe void ReleaseBuffer(std.BufferHeader* f)
    {
        uint buffer = (uint)(*(int*)((byte*)f + 4));
        if (buffer != 0u)
        {
            blg(buffer);
        }
    }

    /// <summary>
    /// The body is empty, so calling it leaves the characters between first and last as they were.
    /// </summary>
    internal static unsafe void ClearCharRange(sbyte** first, sbyte** last, std.AllocatorTag tag)
    {
    }

    /// <summary>
    /// Writes the decimal digits of _UVal into the bytes just before _RNext, filling from right to
    /// left, and returns a pointer to the first digit. No terminator is written, so the caller
    /// reads the text from the returned pointer up to its own end mark. Up to 10 digits can be
    /// written for a uint, so the buffer needs at least that much room before _RNext. For 305 the
    /// loop writes '5', then '0', then '3', and returns a pointer to "305".
    /// </summary>
    internal static unsafe sbyte* WriteDecimalBackwards(sbyte* _RNext, uint _UVal)
    {
        uint remaining = _UVal;
        // The do-while runs at least once, so a value of 0 still writes the single digit '0'
        // instead of leaving an empty result.
        do
        {
            // The pointer moves back one byte before each write, so _RNext itself is never written
            // and always marks the end of the digits.
            _RNext = (sbyte*)((byte*)_RNext - 1);
            uint quotient = remaining / 10u;
            // remaining - quotient * 10 is the lowest decimal digit (remaining % 10), and adding
            // 48 turns 0..9 into the ASCII characters '0'..'9'. For remaining 305, quotient is 30
            // and the digit is 305 - 300 = 5.
            _RNext[0] = (sbyte)(remaining - quotient * 10 + 48);
            remaining = quotient;
        }
        while (remaining != 0u);
        return _RNext;
    }

    /// <summary>
    /// Gives f copies of the session elements of other by running the two helpers in a fixed order.
    /// The elements are copied one by one through CopySession, so f ends up with its own session
    /// objects.
    /// </summary>
    internal static unsafe void CopyFromSessionList(google.protobuf.@internal.RepeatedPtrFieldBase* f, google.protobuf.@internal.RepeatedPtrFieldBase* other)
    {
        // CopySessionList only appends, so ClearSessionElements runs on f before it. Swapping the
        // two calls changes what f holds afterwards.
        ClearSessionElements(f);
        CopySessionList(f, other);
    }

    internal static unsafe void CopyFromUserPresenceList(google.protobuf.@internal.RepeatedPtrFieldBase* f, google.protobuf.@internal.RepeatedPtrFieldBase* other)
    {
        // Same order as CopyFromSessionList: ClearUserPresenceElements on f first, then the
        // appending copy.
        ClearUserPresenceElements(f);
        CopyUserPresenceList(f, other);
    }

    /// <summary>
    /// Copies the first 32-bit word of other into the first word of f and returns f. This lets an
    /// array iterator's position be taken over by a repeated-pointer iterator.
    /// </summary>
    internal static unsafe google.protobuf.@internal.RepeatedPtrIterator* AssignIterator(google.protobuf.@internal.RepeatedPtrIterator* f, google.protobuf.@internal.ArrayIterator* other)
    {
        *(int*)(byte*)f =*(int*) other;
        return f;
    }

    /// <summary>
    /// Forwards to StringContentsEqual. The U1 marshalling on the return value makes the result a
    /// one-byte bool at the native boundary.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StdStringEquals(std.NativeBufferBase* _Left, std.NativeBufferBase* _Right)
    {
        return StringContentsEqual(_Left, _Right);
    }

    /// <summary>
    /// The body is empty, so the section pointers between _First and _Last are left as they are.
    /// </summary>
    internal static unsafe void DestroySectionRange(proto.section.Section_Type** _First, proto.section.Section_Type** _Last)
    {
    }

    internal static unsafe proto.section.Section_Type* GetSectionPointer(proto.section.Section_Type* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Builds a node for _Val and then links it in at _Where. The handle n is passed through to cwr
    /// and then returned, so the caller reads the outcome from the handle it supplied.
    /// </summary>
    internal static unsafe std.NodeHandle* InsertSectionNode(std.ListContainer* f, std.NodeHandle* n, std.NodeHandle _Where, proto.section.Section_Type* _Val)
    {
        // cwq gets the container viewed as a tree base together with _Val, and its result is the
        // node that cwr then receives.
        std.ListNode* node = cwq((std.TreeBase*)f, _Val);
        // The address 16 bytes into the node is passed as the Section_Type slot. The value part of
        // the node starts at that offset, after the node's own header words.
        cwr(f, n, _Where, (proto.section.Section_Type*)((byte*)node + 16), node);
        return n;
    }

    internal static unsafe std.NativeState* ForwardValue(std.NativeState* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyNodePointer(std.NodeBase* allocator, std.ListNode** _Ptr)
    {
    }

    internal static unsafe std.NodeIterator* ForwardIterator(std.NodeIterator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes the two 32-bit words at +0 and +4 and returns f. The tag argument only selects this
    /// overload and is never read.
    /// </summary>
    internal static unsafe std.CompressedPair* InitZeroPair(std.CompressedPair* f, std._Zero_then_variadic_args_t tag)
    {
        *(int*)(byte*)f = 0;
        *(int*)((byte*)f + 4) = 0;
        return f;
    }

    internal static unsafe std.NodeSlot** GetNodeSlot(std.NodeSlot** _Val)
    {
        return _Val;
    }

    internal static unsafe void DestroyNodeSlot(std.NodeSlotAllocator* allocator, std.NodeSlot** _Ptr)
    {
    }

    internal static unsafe std.LinkSlot** GetLinkSlot(std.LinkSlot** _Val)
    {
        return _Val;
    }

    internal static unsafe void DestroyLinkSlot(std.LinkSlotAllocator* allocator, std.LinkSlot** _Ptr)
    {
    }

    internal static unsafe std.HeadSlot** GetHeadSlot(std.HeadSlot** _Val)
    {
        return _Val;
    }

    internal static unsafe void DestroyHeadSlot(std.HeadSlotAllocator* allocator, std.HeadSlot** _Ptr)
    {
    }

    internal static unsafe std.TailSlot** GetTailSlot(std.TailSlot** _Val)
    {
        return _Val;
    }

    internal static unsafe void DestroyTailSlot(std.TailSlotAllocator* allocator, std.TailSlot** _Ptr)
    {
    }

    internal static unsafe std.RootSlot** GetRootSlot(std.RootSlot** _Val)
    {
        return _Val;
    }

    internal static unsafe void DestroyRootSlot(std.RootSlotAllocator* allocator, std.RootSlot** _Ptr)
    {
    }

    internal static unsafe std.ParentSlot** GetParentSlot(std.ParentSlot** _Val)
    {
        return _Val;
    }

    internal static unsafe void DestroyParentSlot(std.ParentSlotAllocator* allocator, std.ParentSlot** _Ptr)
    {
    }

    internal static unsafe std.ChildSlot** GetChildSlot(std.ChildSlot** _Val)
    {
        return _Val;
    }

    internal static unsafe void DestroyChildSlot(std.ChildSlotAllocator* allocator, std.ChildSlot** _Ptr)
    {
    }

    internal static unsafe std.ListNode** GetNodePointerSlot(std.ListNode** _Arg)
    {
        return _Arg;
    }

    internal static unsafe syncer.UserPresence* CreateUserPresence()
    {
        syncer.UserPresence* presence = (syncer.UserPresence*)@new(0x30u);
        bool constructed = false;
        syncer.UserPresence* result;
        try
        {
            // A null allocation yields null without running ConstructUserPresence. If
            // ConstructUserPresence throws, constructed stays false, the finally block frees the
            // raw block, and the exception still propagates.
            if (presence == null)
                result = null;
            else
                result = ConstructUserPresence(presence);
            // constructed becomes true only after the constructor has returned. If the constructor
            // throws, this line is skipped, so the finally block is what frees the block.
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete((void*)presence, 0x30u);
        }
        return result;
    }

    internal static unsafe syncer.Session* CreateSession()
    {
        // The 0x68 passed to @new must stay equal to the one passed to delete. This uses the same
        // null and throw handling as CreateUserPresence, with ConstructSession as the constructor.
        syncer.Session* session = (syncer.Session*)@new(0x68u);
        bool constructed = false;
        syncer.Session* result;
        try
        {
            if (session == null)
                result = null;
            else
                result = ConstructSession(session);
            // Setting constructed here, after ConstructSession has returned, is what keeps the
            // finally block from freeing a session that was built.
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete((void*)session, 0x68u);
        }
        return result;
    }

    internal static unsafe std.EmptyHandle* InitEmptyHandle(std.EmptyHandle* f)
    {
        *(int*)(byte*)f = 0;
        *(int*)((byte*)f + 4) = 0;
        return f;
    }

    internal static unsafe std.NodeBase* AsNodeBase(std.NodeBase* f)
    {
        return f;
    }

    /// <summary>
    /// Compares two string objects by size and then byte by byte. Sizes of 3 and 4 return false
    /// without reading any characters. Two empty strings return true without entering the loop.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringContentsEqual(std.NativeBufferBase* f, std.NativeBufferBase* _Right)
    {
        sbyte* rightData = (sbyte*)_Right;
        // When the word at +20 is 16 or more, the characters live at the address stored in the
        // first word. Otherwise they sit inline at the start of the object, so the object's own
        // address is the data pointer. The same choice is made for f just below.
        if (16u <= (uint)(*(int*)((byte*)_Right + 20)))
            rightData = (sbyte*)*(int*)_Right;
        sbyte* leftData = (sbyte*)f;
        if (16u <= (uint)(*(int*)((byte*)f + 20)))
            leftData = (sbyte*)*(int*)f;
        // The length is the word at +16. It is compared as an int against the same word of _Right
        // before any character is read, so the loop only runs when the two lengths match.
        uint leftSize = (uint)(*(int*)((byte*)f + 16));
        if ((int)leftSize != *(int*)((byte*)_Right + 16))
            return false;
        for (uint index = 0u; index < leftSize; index++)
        {
            // The first differing byte ends the comparison, so equal prefixes of equal length are
            // the only way to reach the final true.
            if ((byte)leftData[index] != (byte)rightData[index])
                return false;
        }
        return true;
    }

    internal static unsafe void DestroyNodeTagA(std.NodeTagA* f)
    {
    }

    internal static unsafe void DestroyNodeTagB(std.NodeTagB* f)
    {
    }

    internal static unsafe sbyte* GetCharPointer(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.NativeBufferBase* CastToNativeString(void* element)
    {
        return (std.NativeBufferBase*)element;
    }

    internal static unsafe syncer.Session* CastToSession(void* element)
    {
        return (syncer.Session*)element;
    }

    /// <summary>
    /// Appends copies of all of other's session elements to f. It does not clear f first, which is
    /// why CopyFromSessionList clears f before calling it. The element count of each repeated field
    /// is the word at +4.
    /// </summary>
    internal static unsafe void CopySessionList(google.protobuf.@internal.RepeatedPtrFieldBase* f, google.protobuf.@internal.RepeatedPtrFieldBase* other)
    {
        // Reserves room for f's current count plus other's count in one step. For example, f
        // holding 2 and other holding 3 reserves 5, and f ends the call with 5 elements.
        ReserveRepeatedField(f, *(int*)((byte*)f + 4) + *(int*)((byte*)other + 4));
        int index = 0;
        // The guard skips the do-while when other is empty. Without it the loop body would run
        // once with index 0 and read an element that does not exist.
        if (0 < *(int*)((byte*)other + 4))
        {
            do
            {
                // Each pass takes a new slot from AddSessionElement on f and fills it via
                // CopySession from the element of other at the same index.
                syncer.Session* target = AddSessionElement(f);
                syncer.Session* source = GetSessionElement(other, index);
                CopySession(target, source);
                index = index + 1;
            }
            while (index < *(int*)((byte*)other + 4));
        }
    }

    internal static unsafe syncer.UserPresence* CastToUserPresence(void* element)
    {
        return (syncer.UserPresence*)element;
    }

    /// <summary>
    /// Same appending copy as CopySessionList, for user presence elements, with
    /// AddUserPresenceElement, GetUserPresenceElement and CopyUserPresence.
    /// </summary>
    internal static unsafe void CopyUserPresenceList(google.protobuf.@internal.RepeatedPtrFieldBase* f, google.protobuf.@internal.RepeatedPtrFieldBase* other)
    {
        ReserveRepeatedField(f, *(int*)((byte*)f + 4) + *(int*)((byte*)other + 4));
        int index = 0;
        if (0 < *(int*)((byte*)other + 4))
        {
            do
            {
                syncer.UserPresence* target = AddUserPresenceElement(f);
                syncer.UserPresence* source = GetUserPresenceElement(other, index);
                CopyUserPresence(target, source);
                index = index + 1;
            }
            while (index < *(int*)((byte*)other + 4));
        }
    }

    /// <summary>
    /// Dereferences f once and returns the Notification pointer stored in its first word, read as a
    /// 32-bit value.
    /// </summary>
    internal static unsafe syncer.Notification* GetNotificationValue(syncer.Notification** f)
    {
        return (syncer.Notification*)*(int*)f;
    }

    /// <summary>
    /// Writes the object pointer into the word at +0 and the reference-count block into the word at
    /// +4, replacing whatever pair was there. No reference count is increased or decreased here.
    /// The same two-word layout is used by SetFileLogChannelPair and AssignLogChannelPair.
    /// </summary>
    internal static unsafe void SetCLRLogChannelPair(std.LogChannelHolder* f, CLRLogChannel* _Px, std._Ref_count_base* _Rx)
    {
        *(int*)(byte*)f = (int)_Px;
        *(int*)((byte*)f + 4) = (int)_Rx;
    }

    internal static unsafe void SetFileLogChannelPair(std.LogChannelHolder* f, FileLogChannel* _Px, std._Ref_count_base* _Rx)
    {
        *(int*)(byte*)f = (int)_Px;
        *(int*)((byte*)f + 4) = (int)_Rx;
    }

    internal static unsafe void FillSectionRange(proto.section.Section_Type** first, proto.section.Section_Type** last, std.AllocatorTag tag)
    {
    }

    internal static unsafe proto.section.Section_Type* ForwardSectionPointer(proto.section.Section_Type* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Uses the same rule as StringContentsEqual but with the sizes passed in. Different sizes
    /// return false at once. Two sizes of 0 return true without reading either pointer. For "ab"
    /// against "ac", both of size 2, the second byte differs and the result is false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareSizedBytes(sbyte* _Left, uint _Left_size, sbyte* _Right, uint _Right_size)
    {
        if (_Left_size != _Right_size)
            return false;
        for (uint index = 0u; index < _Left_size; index++)
        {
            if ((byte)_Left[index] != (byte)_Right[index])
                return false;
        }
        return true;
    }

    /// <summary>
    /// Takes the source first and the destination second, then calls CopyUserPresence with the
    /// destination first. That destination-first order is the same one CopyUserPresenceList uses.
    /// CopySessionTo does the same for sessions.
    /// </summary>
    internal static unsafe void CopyUserPresenceTo(syncer.UserPresence* from, syncer.UserPresence* to)
    {
        CopyUserPresence(to, from);
    }

    internal static unsafe void CopySessionTo(syncer.Session* from, syncer.Session* to)
    {
        CopySession(to, from);
    }

    /// <summary>
    /// Overwrites both words of f, the channel pointer at +0 and the count block at +4. The counts
    /// of the old and new pair are not adjusted here.
    /// </summary>
    internal static unsafe void AssignLogChannelPair(std.LogChannelRef* f, syncer.Log.Channel* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        *(int*)(byte*)f = (int)_Other_ptr;
        *(int*)((byte*)f + 4) = (int)_Other_rep;
    }

    /// <summary>
    /// Passes f, viewed as a NodeHandleBase, to cxd and then returns the same f.
    /// </summary>
    internal static unsafe std.NodeHandle* ResetNodeHandle(std.NodeHandle* f)
    {
        cxd((std.NodeHandleBase*)f);
        return f;
    }

    /// <summary>
    /// Only the first word of the handle is set to 0, and any later words keep their values.
    /// </summary>
    internal static unsafe std.NodeHandle* ClearHandle(std.NodeHandle* f)
    {
        *(int*)(byte*)f = 0;
        return f;
    }

    internal static unsafe std.NodeIterator* AsIterator(std.TreeBase* f)
    {
        return (std.NodeIterator*)f;
    }

    /// <summary>
    /// Passes the tree, viewed as a node base, to cru together with _Pnode. AttachNewNode makes the
    /// same cru call for a list container.
    /// </summary>
    internal static unsafe void LinkNodeToTree(std.TreeBase* f, std.ListNode* _Pnode)
    {
        cru((std.NodeBase*)f, _Pnode);
    }

    internal static unsafe void AttachNewNode(std.ListContainer* f, std.ListNode* _Newnode)
    {
        cru((std.NodeBase*)f, _Newnode);
    }

    /// <summary>
    /// The element count is the 32-bit word at +4, read as unsigned.
    /// </summary>
    internal static unsafe uint GetContainerSize(std.ListContainer* f)
    {
        return (uint)(*(int*)((byte*)f + 4));
    }

    internal static unsafe std.NodeIterator* AsIteratorBase(std.IteratorBase* f)
    {
        return (std.NodeIterator*)f;
    }

    /// <summary>
    /// Zeroes only the first word, which gives an empty link, and returns f.
    /// </summary>
    internal static unsafe std.NodeHandleBase* InitEmptyLink(std.NodeHandleBase* f)
    {
        *(int*)(byte*)f = 0;
        return f;
    }

    internal static unsafe void DestroyCLRLogChannel(std.LogChannelHolder* _This, CLRLogChannel* _Ptr)
    {
    }

    internal static unsafe void DestroyFileLogChannel(std.LogChannelHolder* _This, FileLogChannel* _Ptr)
    {
    }

    /// <summary>
    /// Copies the first 32-bit word of value into the first word of _Ptr. No other bytes of the
    /// section are copied.
    /// </summary>
    internal static unsafe void AssignSection(std.NodeBase* allocator, proto.section.Section_Type* _Ptr, proto.section.Section_Type* value)
    {
        *(int*)_Ptr = *(int*)value;
    }

    internal static unsafe proto.section.Section_Type* GetSectionHandle(proto.section.Section_Type* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns a fixed constant without reading f, so the limit is the same for every container.
    /// GetMaxNodeCount returns the same constant.
    /// </summary>
    internal static unsafe uint GetMaxContainerSize(std.ListContainer* f)
    {
        return 0x0CCCCCCCu;
    }

    internal static unsafe uint GetMaxNodeCount(std.NodeBase* node)
    {
        return 0x0CCCCCCCu;
    }

    internal static unsafe std.NodeBase* AsNodeBaseFromTree(std.TreeBase* f)
    {
        return (std.NodeBase*)f;
    }

    internal static unsafe std.NodeBase* AsNodeBaseFromPair(std.CompressedPair* f)
    {
        return (std.NodeBase*)f;
    }

    internal static unsafe void DestroyCLRLogChannelRange(std.LogChannelHolder* holder, CLRLogChannel* channel, std.AllocatorTag tag)
    {
    }

    internal static unsafe void DestroyFileLogChannelRange(std.LogChannelHolder* holder, FileLogChannel* channel, std.AllocatorTag tag)
    {
    }

    /// <summary>
    /// Returns _Node exactly as given.
    /// </summary>
    internal static unsafe std.ListNode* ReturnNodeForInsert(std.ListContainer* f, std.ListNode* _Node, proto.section.Section_Type* value)
    {
        return _Node;
    }

    internal static unsafe std.NodeHandle* GetNodeHandleArg(std.NodeHandle* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.NodeHandle* GetNodeHandleValue(std.NodeHandle* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the string object whose pointer is stored at +8 of the Email. The pointer is loaded
    /// once and not checked, so the caller gets whatever the field holds. The other string getters
    /// below follow the same pattern at their own offsets.
    /// </summary>
    internal static unsafe std.NativeBufferBase* GetEmailAddress(proto.users.Email* f)
    {
        return (std.NativeBufferBase*)*(uint*)((byte*)f + 8);
    }

    /// <summary>
    /// Tests bit 0 of the word at +24. A stored 5 (binary 101) gives true and a stored 4 gives
    /// false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsCompanyDataSet(syncer.User_CompanyData* f)
    {
        return (byte)(*(int*)((byte*)f + 24) & 1) != 0;
    }

    internal static unsafe std.NativeBufferBase* GetCompanyDataName(syncer.User_CompanyData* f)
    {
        return (std.NativeBufferBase*)*(uint*)((byte*)f + 8);
    }

    /// <summary>
    /// The count is the word at +204. That is 4 bytes into the repeated field at +200 that
    /// GetEmailAt reads, the same count position that CopySessionList uses.
    /// </summary>
    internal static unsafe int GetEmailCount(syncer.User* f)
    {
        return (int)*(uint*)((byte*)f + 204);
    }

    /// <summary>
    /// index is passed straight to GetEmailElement, with no check against GetEmailCount here.
    /// </summary>
    internal static unsafe proto.users.Email* GetEmailAt(syncer.User* f, int index)
    {
        return GetEmailElement((google.protobuf.@internal.RepeatedPtrFieldBase*)((byte*)f + 200), index);
    }

    /// <summary>
    /// Shifts the word at +688 right by 3 and keeps the low bit, which tests bit 3. A stored 8
    /// gives true and a stored 7 gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasUserSettingsFlag(syncer.User* f)
    {
        return (byte)(*(int*)((byte*)f + 688) >> 3 & 1) != 0;
    }

    /// <summary>
    /// The display name string is reached through the pointer stored at +380 of the User.
    /// </summary>
    internal static unsafe std.NativeBufferBase* GetUserDisplayName(syncer.User* f)
    {
        return (std.NativeBufferBase*)*(uint*)((byte*)f + 380);
    }

    internal static unsafe std.NativeBufferBase* GetMessageFileName(syncer.Message_File* f)
    {
        return (std.NativeBufferBase*)*(uint*)((byte*)f + 8);
    }

    /// <summary>
    /// The file content uses the pointer at +24, while the file name uses the pointer at +8 of the
    /// same object.
    /// </summary>
    internal static unsafe std.NativeBufferBase* GetMessageFileContent(syncer.Message_File* f)
    {
        return (std.NativeBufferBase*)*(uint*)((byte*)f + 24);
    }

    internal static unsafe std.NativeBufferBase* GetMessageBody(syncer.Message* f)
    {
        return (std.NativeBufferBase*)*(uint*)((byte*)f + 96);
    }

    /// <summary>
    /// Document and Message both keep a string pointer at +96, but each getter works only on its
    /// own type.
    /// </summary>
    internal static unsafe std.NativeBufferBase* GetDocumentTitle(syncer.Document* f)
    {
        return (std.NativeBufferBase*)*(uint*)((byte*)f + 96);
    }

    /// <summary>
    /// Tests bit 13 of the word at +240. A stored 0x2000 gives true and a stored 0x1FFF gives
    /// false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasDocumentPreview(syncer.Document* f)
    {
        return (byte)(*(int*)((byte*)f + 240) >> 13 & 1) != 0;
    }

    internal static unsafe std.NativeBufferBase* GetDocumentOwner(syncer.Document* f)
    {
        return (std.NativeBufferBase*)*(uint*)((byte*)f + 100);
    }

    /// <summary>
    /// A Section holds two adjacent string pointers, the name at +88 and the label at +92.
    /// </summary>
    internal static unsafe std.NativeBufferBase* GetSectionName(syncer.Section* f)
    {
        return (std.NativeBufferBase*)*(uint*)((byte*)f + 88);
    }

    internal static unsafe std.NativeBufferBase* GetSectionLabel(syncer.Section* f)
    {
        return (std.NativeBufferBase*)*(uint*)((byte*)f + 92);
    }

    /// <summary>
    /// The Session's bits are kept in the word at +96. Each setter here ORs one bit into that word
    /// and leaves the other bits as they were.
    /// </summary>
    internal static unsafe void SetSessionActiveFlag(syncer.Session* f)
    {
        *(int*)((byte*)f + 96) = *(int*)((byte*)f + 96) | 1;
    }

    internal static unsafe void SetSessionClosedFlag(syncer.Session* f)
    {
        *(int*)((byte*)f + 96) = *(int*)((byte*)f + 96) | 2;
    }

    internal static unsafe void SetSessionDeviceFlag(syncer.Session* f)
    {
        *(int*)((byte*)f + 96) = *(int*)((byte*)f + 96) | 0x400;
    }

    /// <summary>
    /// Sets the same 0x400 bit as SetSessionDeviceFlag and then stores the device type as an int at
    /// +56. The bit is set before the value is written.
    /// </summary>
    internal static unsafe void SetSessionDeviceType(syncer.Session* f, proto.http.Device_Type value)
    {
        *(int*)((byte*)f + 96) = *(int*)((byte*)f + 96) | 0x400;
        *(int*)((byte*)f + 56) = (int)value;
    }

    internal static unsafe void SetSessionTimestampFlag(syncer.Session* f)
    {
        *(int*)((byte*)f + 96) = *(int*)((byte*)f + 96) | 0x800;
    }

    /// <summary>
    /// Sets bit 0x800 and writes the full 64-bit value at +40.
    /// </summary>
    internal static unsafe void SetSessionTimestamp(syncer.Session* f, long value)
    {
        *(int*)((byte*)f + 96) = *(int*)((byte*)f + 96) | 0x800;
        *(long*)((byte*)f + 40) = value;
    }

    internal static unsafe void SetSessionExpiredFlag(syncer.Session* f)
    {
        *(int*)((byte*)f + 96) = *(int*)((byte*)f + 96) | 0x20000;
    }

    /// <summary>
    /// LinkedAccountData keeps its bits in the word at +36, and each setter ORs in a single bit.
    /// </summary>
    internal static unsafe void SetLinkedAccountIdFlag(syncer.LinkedAccountData* f)
    {
        *(int*)((byte*)f + 36) = *(int*)((byte*)f + 36) | 1;
    }

    internal static unsafe void SetLinkedAccountNameFlag(syncer.LinkedAccountData* f)
    {
        *(int*)((byte*)f + 36) = *(int*)((byte*)f + 36) | 2;
    }

    internal static unsafe void SetLinkedAccountId(syncer.LinkedAccountData* f, long value)
    {
        *(int*)((byte*)f + 36) = *(int*)((byte*)f + 36) | 2;
        *(long*)((byte*)f + 16) = value;
    }

    internal static unsafe void SetLinkedAccountTokenFlag(syncer.LinkedAccountData* f)
    {
        *(int*)((byte*)f + 36) = *(int*)((byte*)f + 36) | 4;
    }

    /// <summary>
    /// Sets bit 4 in the word at +36 and writes the 64-bit value at +24.
    /// </summary>
    internal static unsafe void SetLinkedAccountToken(syncer.LinkedAccountData* f, long value)
    {
        *(int*)((byte*)f + 36) = *(int*)((byte*)f + 36) | 4;
        *(long*)((byte*)f + 24) = value;
    }

    /// <summary>
    /// Appends a new element to the repeated field at +524 of the Payload and returns it for the
    /// caller to fill in.
    /// </summary>
    internal static unsafe syncer.LinkedAccountData* AddLinkedAccountData(syncer.Payload* f)
    {
        return AddLinkedAccountDataElement((google.protobuf.@internal.RepeatedPtrFieldBase*)((byte*)f + 524));
    }

    /// <summary>
    /// The BulkLoad bits are in the word at +28. SetBulkLoadType sets bit 1 and writes the type as
    /// an int at +12.
    /// </summary>
    internal static unsafe void SetBulkLoadTypeFlag(syncer.LoadData_Request_BulkLoad* f)
    {
        *(int*)((byte*)f + 28) = *(int*)((byte*)f + 28) | 1;
    }

    internal static unsafe void SetBulkLoadType(syncer.LoadData_Request_BulkLoad* f, syncer.LoadData_Request_BulkLoad_Type value)
    {
        *(int*)((byte*)f + 28) = *(int*)((byte*)f + 28) | 1;
        *(int*)((byte*)f + 12) = (int)value;
    }

    internal static unsafe void SetBulkLoadRangeFlag(syncer.LoadData_Request_BulkLoad* f)
    {
        *(int*)((byte*)f + 28) = *(int*)((byte*)f + 28) | 2;
    }

    internal static unsafe void SetBulkLoadCountFlag(syncer.LoadData_Request_BulkLoad* f)
    {
        *(int*)((byte*)f + 28) = *(int*)((byte*)f + 28) | 4;
    }

    /// <summary>
    /// CellSectionLoad keeps its bits in the word at +60.
    /// </summary>
    internal static unsafe void SetCellSectionLoadFlag(syncer.LoadData_Request_CellSectionLoad* f)
    {
        *(int*)((byte*)f + 60) = *(int*)((byte*)f + 60) | 1;
    }

    internal static unsafe void SetCellSectionLoadExtraFlag(syncer.LoadData_Request_CellSectionLoad* f)
    {
        *(int*)((byte*)f + 60) = *(int*)((byte*)f + 60) | 2;
    }

    internal static unsafe void AddCellSectionKey(syncer.LoadData_Request_CellSectionLoad* f, std.NativeBufferBase* value)
    {
        // The element returned by AddStringElement for the repeated field at +24 receives a copy of
        // value, and value itself is left as it was.
        CopyAssignString(AddStringElement((google.protobuf.@internal.RepeatedPtrFieldBase*)((byte*)f + 24)), value);
    }

    /// <summary>
    /// Uses the same append-and-copy step as AddCellSectionKey, here on the repeated string field
    /// at +8 of the request.
    /// </summary>
    internal static unsafe void AddLoadDataKey(syncer.LoadData_Request* f, std.NativeBufferBase* value)
    {
        CopyAssignString(AddStringElement((google.protobuf.@internal.RepeatedPtrFieldBase*)((byte*)f + 8)), value);
    }

    /// <summary>
    /// Adds a new BulkLoad to the repeated field at +56. AddCellSectionLoad does the same with the
    /// field at +72.
    /// </summary>
    internal static unsafe syncer.LoadData_Request_BulkLoad* AddBulkLoad(syncer.LoadData_Request* f)
    {
        return AddBulkLoadElement((google.protobuf.@internal.RepeatedPtrFieldBase*)((byte*)f + 56));
    }

    internal static unsafe syncer.LoadData_Request_CellSectionLoad* AddCellSectionLoad(syncer.LoadData_Request* f)
    {
        return AddCellSectionLoadElement((google.protobuf.@internal.RepeatedPtrFieldBase*)((byte*)f + 72));
    }

    /// <summary>
    /// Reads the int at +20 and casts it to the enum with no range check, so any stored integer
    /// comes back as it is.
    /// </summary>
    internal static unsafe proto.handlers.Handler GetHandlerType(syncer.CallHandler_Request* f)
    {
        return (proto.handlers.Handler)(*(int*)((byte*)f + 20));
    }

    internal static unsafe std.NativeBufferBase* GetHandlerName(syncer.CallHandler_Request* f)
    {
        return (std.NativeBufferBase*)*(uint*)((byte*)f + 8);
    }

    internal static unsafe void SetHandlerResponseFlag(syncer.CallHandler_Response* f)
    {
        *(int*)((byte*)f + 24) = *(int*)((byte*)f + 24) | 1;
    }

    /// <summary>
    /// Sets bit 1 in the word at +24 and writes the one-byte bool at +16.
    /// </summary>
    internal static unsafe void SetHandlerResponseSuccess(syncer.CallHandler_Response* f, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool value)
    {
        *(int*)((byte*)f + 24) = *(int*)((byte*)f + 24) | 1;
        *(bool*)((byte*)f + 16) = value;
    }

    internal static unsafe void SetHandlerResponseDataFlag(syncer.CallHandler_Response* f)
    {
        *(int*)((byte*)f + 24) = *(int*)((byte*)f + 24) | 2;
    }

    internal static unsafe void SetHandlerResponseChangesFlag(syncer.CallHandler_Response* f)
    {
        *(int*)((byte*)f + 24) = *(int*)((byte*)f + 24) | 4;
    }

    /// <summary>
    /// Sets bit 4 in the word at +24 and returns the ChangesData pointer kept at +12. If that
    /// pointer is still 0, a new object is built and stored there first. The bit is set on every
    /// call, even when the child already exists. A second call finds a non-zero pointer and returns
    /// the same object, so only the first call allocates.
    /// </summary>
    internal static unsafe syncer.ChangesData* GetOrCreateChangesData(syncer.CallHandler_Response* f)
    {
        *(int*)((byte*)f + 24) = *(int*)((byte*)f + 24) | 4;
        if ((*(int*)((byte*)f + 12)) == 0)
        {
            // The size given to @new and to delete must stay equal, 0x88 here. A throwing
            // ConstructChangesData leaves the slot at +12 untouched.
            syncer.ChangesData* allocated = ( syncer.ChangesData* )@new(0x88u);
            bool constructed = false;
            syncer.ChangesData* created;
            try
            {
                if (allocated == null)
                {
                    created = null;
                }
                else
                {
                    created = ConstructChangesData(allocated);
                }
                // If @new returned null, created is null and the slot stays 0. The method then
                // returns null, and the next call tries the allocation again.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)allocated, 0x88u);
            }
            *(int*)((byte*)f + 12) = (int)created;
        }
        // The slot is read back rather than returning created, so the call that allocates and
        // later calls take the same path.
        return (syncer.ChangesData*)(*(int*)((byte*)f + 12));
    }

    /// <summary>
    /// UrlPrefixes keeps its bits in the word at +24: 1, 2 and 4 for the three setters.
    /// </summary>
    internal static unsafe void SetUrlPrefixesBaseFlag(syncer.UrlPrefixes* f)
    {
        *(int*)((byte*)f + 24) = *(int*)((byte*)f + 24) | 1;
    }

    internal static unsafe void SetUrlPrefixesApiFlag(syncer.UrlPrefixes* f)
    {
        *(int*)((byte*)f + 24) = *(int*)((byte*)f + 24) | 2;
    }

    internal static unsafe void SetUrlPrefixesCdnFlag(syncer.UrlPrefixes* f)
    {
        *(int*)((byte*)f + 24) = *(int*)((byte*)f + 24) | 4;
    }

    /// <summary>
    /// Environment keeps its bits in the word at +48. The typed setters write the type at +8, the
    /// device type at +12 and the version at +20, each after setting its own bit.
    /// </summary>
    internal static unsafe void SetEnvironmentTypeFlag(syncer.InitOptions_Environment* f)
    {
        *(int*)((byte*)f + 48) = *(int*)((byte*)f + 48) | 1;
    }

    internal static unsafe void SetEnvironmentType(syncer.InitOptions_Environment* f, syncer.InitOptions_Environment_Type value)
    {
        *(int*)((byte*)f + 48) = *(int*)((byte*)f + 48) | 1;
        *(int*)((byte*)f + 8) = (int)value;
    }

    internal static unsafe void SetEnvironmentDeviceFlag(syncer.InitOptions_Environment* f)
    {
        *(int*)((byte*)f + 48) = *(int*)((byte*)f + 48) | 2;
    }

    internal static unsafe void SetEnvironmentDeviceType(syncer.InitOptions_Environment* f, proto.http.Device_Type value)
    {
        *(int*)((byte*)f + 48) = *(int*)((byte*)f + 48) | 2;
        *(int*)((byte*)f + 12) = (int)value;
    }

    internal static unsafe void SetEnvironmentNameFlag(syncer.InitOptions_Environment* f)
    {
        *(int*)((byte*)f + 48) = *(int*)((byte*)f + 48) | 4;
    }

    internal static unsafe void SetEnvironmentVersionFlag(syncer.InitOptions_Environment* f)
    {
        *(int*)((byte*)f + 48) = *(int*)((byte*)f + 48) | 0x10;
    }

    internal static unsafe void SetEnvironmentVersion(syncer.InitOptions_Environment* f, int value)
    {
        *(int*)((byte*)f + 48) = *(int*)((byte*)f + 48) | 0x10;
        *(int*)((byte*)f + 20) = value;
    }

    /// <summary>
    /// InitOptions keeps its bits in the word at +124. Each setter ORs one bit in, and the
    /// GetOrCreate methods below set their bit in the same word.
    /// </summary>
    internal static unsafe void SetInitOptionsEnabledFlag(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 1;
    }

    internal static unsafe void SetInitOptionsRetryFlag(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x10;
    }

    internal static unsafe void SetInitOptionsTimeoutFlag(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x20;
    }

    internal static unsafe void SetInitOptionsDebugFlag(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x80;
    }

    /// <summary>
    /// Sets bit 0x80 and writes the bool as one byte at +34. SetInitOptionsVerbose uses bit 0x100
    /// and the byte at +35 next to it.
    /// </summary>
    internal static unsafe void SetInitOptionsDebug(syncer.InitOptions* f, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool value)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x80;
        *(bool*)((byte*)f + 34) = value;
    }

    internal static unsafe void SetInitOptionsVerboseFlag(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x100;
    }

    internal static unsafe void SetInitOptionsVerbose(syncer.InitOptions* f, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool value)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x100;
        *(bool*)((byte*)f + 35) = value;
    }

    internal static unsafe void SetInitOptionsLoadFlag(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x1000;
    }

    /// <summary>
    /// Sets bit 0x1000 and returns the LoadData_Response held at +40. On the first call it builds a
    /// 108-byte object with ConstructLoadDataResponse and stores it there. The allocation size and
    /// the size passed to delete are the same 108. If the constructor throws, the block is freed
    /// and the slot at +40 stays 0.
    /// </summary>
    internal static unsafe syncer.LoadData_Response* GetOrCreateLoadDataResponse(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x1000;
        // A zero slot means no child has been stored yet. Once a pointer is stored, this branch is
        // skipped on every later call.
        if ((*(int*)((byte*)f + 40)) == 0)
        {
            syncer.LoadData_Response* allocated = (syncer.LoadData_Response*)@new(108u);
            bool constructed = false;
            syncer.LoadData_Response* created;
            try
            {
                if (allocated == null)
                {
                    created = null;
                }
                else
                {
                    created = ConstructLoadDataResponse(allocated);
                }
                // This line is reached only when the constructor returned normally. It is the
                // signal that keeps the finally block from freeing the new object.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)allocated, 108u);
            }
            *(int*)((byte*)f + 40) = (int)created;
        }
        // Returns the stored pointer. If @new gave null, this is null and the slot is still 0 for
        // a later retry.
        return (syncer.LoadData_Response*)(*(int*)((byte*)f + 40));
    }

    internal static unsafe void SetInitOptionsRequestFlag(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x2000;
    }

    /// <summary>
    /// Same lazy pattern: bit 0x2000, pointer at +44, block of 0x9C bytes built by
    /// ConstructLoadDataRequest.
    /// </summary>
    internal static unsafe syncer.LoadData_Request* GetOrCreateLoadDataRequest(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x2000;
        if ((*(int*)((byte*)f + 44)) == 0)
        {
            syncer.LoadData_Request* allocated = ( syncer.LoadData_Request* )@new(0x9Cu);
            bool constructed = false;
            syncer.LoadData_Request* created;
            try
            {
                if (allocated == null)
                {
                    created = null;
                }
                else
                {
                    created = ConstructLoadDataRequest(allocated);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)allocated, 0x9Cu);
            }
            *(int*)((byte*)f + 44) = (int)created;
        }
        return (syncer.LoadData_Request*)(*(int*)((byte*)f + 44));
    }

    internal static unsafe void SetInitOptionsEnvironmentFlag(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x4000;
    }

    /// <summary>
    /// Same lazy pattern: bit 0x4000, pointer at +48, block of 0x34 bytes built by
    /// ConstructEnvironment.
    /// </summary>
    internal static unsafe syncer.InitOptions_Environment* GetOrCreateEnvironment(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x4000;
        if ((*(int*)((byte*)f + 48)) == 0)
        {
            syncer.InitOptions_Environment* allocated = ( syncer.InitOptions_Environment* )@new(0x34u);
            bool constructed = false;
            syncer.InitOptions_Environment* created;
            try
            {
                if (allocated == null)
                {
                    created = null;
                }
                else
                {
                    created = ConstructEnvironment(allocated);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)allocated, 0x34u);
            }
            *(int*)((byte*)f + 48) = (int)created;
        }
        return (syncer.InitOptions_Environment*)(*(int*)((byte*)f + 48));
    }

    internal static unsafe void SetInitOptionsRolloutFlag(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x8000;
    }

    /// <summary>
    /// Same lazy pattern: bit 0x8000, pointer at +52, block of 0x1E0 bytes built by
    /// ConstructRolloutState.
    /// </summary>
    internal static unsafe proto.rollouts.RolloutState* GetOrCreateRolloutState(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x8000;
        if ((*(int*)((byte*)f + 52)) == 0)
        {
            proto.rollouts.RolloutState* allocated = (proto.rollouts.RolloutState*)@new(0x1E0u);
            bool constructed = false;
            proto.rollouts.RolloutState* created;
            try
            {
                if (allocated == null)
                {
                    created = null;
                }
                else
                {
                    created = ConstructRolloutState(allocated);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)allocated, 0x1E0u);
            }
            *(int*)((byte*)f + 52) = (int)created;
        }
        return (proto.rollouts.RolloutState*)(*(int*)((byte*)f + 52));
    }

    internal static unsafe void SetInitOptionsUrlFlag(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x10000;
    }

    internal static unsafe void SetInitOptionsUrlPrefixesFlag(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x20000;
    }

    /// <summary>
    /// Same lazy pattern: bit 0x20000, pointer at +60, block of 28 bytes built by
    /// ConstructUrlPrefixes.
    /// </summary>
    internal static unsafe syncer.UrlPrefixes* GetOrCreateUrlPrefixes(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x20000;
        if ((*(int*)((byte*)f + 60)) == 0)
        {
            syncer.UrlPrefixes* allocated = (syncer.UrlPrefixes*)@new(28u);
            bool constructed = false;
            syncer.UrlPrefixes* created;
            try
            {
                if (allocated == null)
                {
                    created = null;
                }
                else
                {
                    created = ConstructUrlPrefixes(allocated);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)allocated, 28u);
            }
            *(int*)((byte*)f + 60) = (int)created;
        }
        return (syncer.UrlPrefixes*)(*(int*)((byte*)f + 60));
    }

    internal static unsafe void SetInitOptionsHostFlag(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x40000;
    }

    /// <summary>
    /// Same lazy pattern: bit 0x40000, pointer at +64, block of 0x64 bytes built by ConstructHost.
    /// </summary>
    internal static unsafe syncer.Host* GetOrCreateHost(syncer.InitOptions* f)
    {
        *(int*)((byte*)f + 124) = *(int*)((byte*)f + 124) | 0x40000;
        if ((*(int*)((byte*)f + 64)) == 0)
        {
            syncer.Host* allocated = ( syncer.Host* )@new(0x64u);
            bool constructed = false;
            syncer.Host* created;
            try
            {
                if (allocated == null)
                {
                    created = null;
                }
                else
                {
                    created = ConstructHost(allocated);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    delete((void*)allocated, 0x64u);
            }
            *(int*)((byte*)f + 64) = (int)created;
        }
        return (syncer.Host*)(*(int*)((byte*)f + 64));
    }

    /// <summary>
    /// Reads the single byte at +4, and any non-zero value counts as true. GetLocalHistoryCanRedo
    /// reads the byte right after it, at +5.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetLocalHistoryCanUndo(proto.bridge.FromJs_LocalHistoryStateChange* f)
    {
        return *(byte*)((byte*)f + 4) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetLocalHistoryCanRedo(proto.bridge.FromJs_LocalHistoryStateChange* f)
    {
        return *(byte*)((byte*)f + 5) != 0;
    }

    /// <summary>
    /// The URL string is reached through the pointer at +4. The editor-id and foreground-object
    /// getters below use the same +4 position in their own types.
    /// </summary>
    internal static unsafe std.NativeBufferBase* GetOpenLinkUrl(proto.bridge.FromJs_OpenLink* f)
    {
        return (std.NativeBufferBase*)*(uint*)((byte*)f + 4);
    }

    /// <summary>
    /// This payload sits at +8, not +4, so its string pointer comes from the second word after the
    /// first.
    /// </summary>
    internal static unsafe std.NativeBufferBase* GetTransientSectionsPayload(proto.bridge.FromJs_SendTransientSections* f)
    {
        return (std.NativeBufferBase*)*(uint*)((byte*)f + 8);
    }

    internal static unsafe std.NativeBufferBase* GetActiveDocumentEditorId(proto.bridge.FromJs_SetActiveDocumentEditor* f)
    {
        return (std.NativeBufferBase*)*(uint*)((byte*)f + 4);
    }

    internal static unsafe std.NativeBufferBase* GetForegroundObjectId(proto.bridge.FromJs_SetForegroundObject* f)
    {
        return (std.NativeBufferBase*)*(uint*)((byte*)f + 4);
    }
}
