/*
 * Provides the low-level helpers a mixed native and managed module relies on: slot assignments and
 * casts over native std layouts, log-stream writers, guarded native allocation, and the module's
 * load and unload lifecycle. Loading goes through LoadModuleSafely, which counts the module in
 * LoadedModuleCount and keeps a stage message in a GCHandle-backed holder. On failure it undoes
 * that count before throwing ModuleLoadException with the message. OnUnloadEvent runs the app exit
 * callback only on the first qualifying call, and calls djz when the last loaded module goes. Exit
 * functions live in encoded, growable arrays of 4-byte entries, locked by a monitor on a stored
 * object whose lifetime follows EnterStoredScope/ExitStoredScope nesting. A list headed by
 * _Fac_head records facets for teardown at exit.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// The holder's address is passed to AddCellSectionLoadElement unchanged, reinterpreted as a
    /// repeated-field base.
    /// </summary>
    internal static unsafe syncer.LoadData_Request_CellSectionLoad* AddToCellSectionLoadField(google.protobuf.RepeatedPtrFieldHolder* holder)
    {
        return AddCellSectionLoadElement((google.protobuf.@internal.RepeatedPtrFieldBase*)holder);
    }

    /// <summary>
    /// Each Write*ToLog helper passes the value as a C string to the ostream that sits 32 bytes
    /// into the LogStream. It then returns that same stream so calls can be chained.
    /// </summary>
    internal static unsafe syncer.@internal.LogStream* WriteAouToLog(syncer.@internal.LogStream* stream, a.NativeLogAou* value)
    {
        WriteCString((std.ostream*)((nint)stream + 32), (sbyte*)value);
        return stream;
    }

    internal static unsafe syncer.@internal.LogStream* WriteAotToLog(syncer.@internal.LogStream* stream, a.NativeLogAot* value)
    {
        WriteCString((std.ostream*)((nint)stream + 32), (sbyte*)value);
        return stream;
    }

    internal static unsafe syncer.@internal.LogStream* WriteIkToLog(syncer.@internal.LogStream* stream, a.NativeLogIk* value)
    {
        WriteCString((std.ostream*)((nint)stream + 32), (sbyte*)value);
        return stream;
    }

    /// <summary>
    /// Unlike the string writers, this reads only the first four bytes of the op as an int and
    /// writes that number through WriteValue.
    /// </summary>
    internal static unsafe syncer.@internal.LogStream* WriteFromJsOpToLog(syncer.@internal.LogStream* stream, proto.bridge.FromJs_Op* value)
    {
        WriteValue((std.ostream*)((nint)stream + 32), *(int*)value);
        return stream;
    }

    internal static unsafe syncer.@internal.LogStream* WriteAoxToLog(syncer.@internal.LogStream* stream, a.NativeLogAox* value)
    {
        WriteCString((std.ostream*)((nint)stream + 32), (sbyte*)value);
        return stream;
    }

    internal static unsafe syncer.@internal.LogStream* WriteAozToLog(syncer.@internal.LogStream* stream, a.NativeLogAoz* value)
    {
        WriteCString((std.ostream*)((nint)stream + 32), (sbyte*)value);
        return stream;
    }

    /// <summary>
    /// The Assign* helpers store the pointer into the slot's first field, overwriting what was
    /// there, and return the slot for chaining. Nothing is freed or counted.
    /// </summary>
    internal static unsafe std.NativeTypeRef* AssignType(std.NativeTypeRef* slot, syncer.Type* _Ptr)
    {
        *(syncer.Type**)slot = _Ptr;
        return slot;
    }

    internal static unsafe std.NativeMessageRef* AssignMessage(std.NativeMessageRef* slot, google.protobuf.Message* _Ptr)
    {
        *(google.protobuf.Message**)slot = _Ptr;
        return slot;
    }

    internal static unsafe syncer.@internal.LogStream* WriteAeToLog(syncer.@internal.LogStream* stream, a.NativeLogAe* value)
    {
        WriteCString((std.ostream*)((nint)stream + 32), (sbyte*)value);
        return stream;
    }

    internal static unsafe syncer.@internal.LogStream* WriteApbToLog(syncer.@internal.LogStream* stream, a.NativeLogApb* value)
    {
        WriteCString((std.ostream*)((nint)stream + 32), (sbyte*)value);
        return stream;
    }

    internal static unsafe void CompareStates(std.NativeState* _Left, std.NativeState* _Right)
    {
    }

    /// <summary>
    /// The raw element pointer becomes the iterator's only stored state.
    /// </summary>
    internal static unsafe google.protobuf.@internal.apu* AssignIterator(google.protobuf.@internal.apu* iterator, void** it)
    {
        *(void***)iterator = it;
        return iterator;
    }

    /// <summary>
    /// Only the first four bytes of other are copied into iterator. Any bytes after them are left
    /// as they were.
    /// </summary>
    internal static unsafe google.protobuf.@internal.apn* CopyIterator(google.protobuf.@internal.apn* iterator, google.protobuf.@internal.apu* other)
    {
        *(int*)iterator = *(int*)other;
        return iterator;
    }

    internal static unsafe std.NativeTypeSlot* AssignTypeRef(std.NativeTypeSlot* slot, syncer.Type* _Ptr)
    {
        *(syncer.Type**)slot = _Ptr;
        return slot;
    }

    internal static unsafe std.NativeMessageSlot* AssignMessageRef(std.NativeMessageSlot* slot, google.protobuf.Message* _Ptr)
    {
        *(google.protobuf.Message**)slot = _Ptr;
        return slot;
    }

    internal static unsafe void CompareStates(std.NativeState* _Left, std.NativeState* _Right, std.bl tag)
    {
    }

    internal static unsafe syncer.LoadData_Request_CellSectionLoad* AllocateCellSectionLoad()
    {
        syncer.LoadData_Request_CellSectionLoad* memory = (syncer.LoadData_Request_CellSectionLoad*)@new(64u);
        bool constructed = false;
        syncer.LoadData_Request_CellSectionLoad* result;
        try
        {
            if (memory != null)
            {
                result = ConstructCellSectionLoad(memory);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory, 64u);
            }
        }
        return result;
    }

    /// <summary>
    /// This follows the same pattern as AllocateCellSectionLoad, using a 32-byte block and
    /// ConstructBulkLoad.
    /// </summary>
    internal static unsafe syncer.LoadData_Request_BulkLoad* AllocateBulkLoad()
    {
        syncer.LoadData_Request_BulkLoad* memory = (syncer.LoadData_Request_BulkLoad*)@new(32u);
        bool constructed = false;
        syncer.LoadData_Request_BulkLoad* result;
        try
        {
            if (memory != null)
            {
                result = ConstructBulkLoad(memory);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory, 32u);
            }
        }
        return result;
    }

    /// <summary>
    /// This follows the same pattern as AllocateCellSectionLoad, using a 40-byte block and
    /// ConstructLinkedAccountData.
    /// </summary>
    internal static unsafe syncer.LinkedAccountData* AllocateLinkedAccountData()
    {
        syncer.LinkedAccountData* memory = (syncer.LinkedAccountData*)@new(40u);
        bool constructed = false;
        syncer.LinkedAccountData* result;
        try
        {
            if (memory != null)
            {
                result = ConstructLinkedAccountData(memory);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory, 40u);
            }
        }
        return result;
    }

    /// <summary>
    /// Reads the pointer stored at the given address. Neither level is checked for null.
    /// </summary>
    internal static unsafe std.NativeBufferBase* GetPointerValue(std.NativeBufferBase** pointer)
    {
        return *pointer;
    }

    /// <summary>
    /// The Cast* helpers only reinterpret the element address, with no type or null check, so the
    /// caller must know what the element holds.
    /// </summary>
    internal static unsafe proto.users.Email* CastToEmail(void* element)
    {
        return (proto.users.Email*)element;
    }

    internal static unsafe syncer.LinkedAccountData* CastToLinkedAccountData(void* element)
    {
        return (syncer.LinkedAccountData*)element;
    }

    internal static unsafe syncer.LoadData_Request_BulkLoad* CastToBulkLoad(void* element)
    {
        return (syncer.LoadData_Request_BulkLoad*)element;
    }

    internal static unsafe syncer.LoadData_Request_CellSectionLoad* CastToCellSectionLoad(void* element)
    {
        return (syncer.LoadData_Request_CellSectionLoad*)element;
    }

    /// <summary>
    /// Copies the pointer that source refers to into the slot. The tag argument is not read and
    /// only selects this overload.
    /// </summary>
    internal static unsafe std.apt* AssignTypeFromPointer(std.apt* slot, std._Zero_then_variadic_args_t tag, syncer.Type** source)
    {
        *(syncer.Type**)slot = *source;
        return slot;
    }

    internal static unsafe std.aps* AssignMessageFromPointer(std.aps* slot, std._Zero_then_variadic_args_t tag, google.protobuf.Message** source)
    {
        *(google.protobuf.Message**)slot = *source;
        return slot;
    }

    /// <summary>
    /// Both Identity helpers return their argument unchanged.
    /// </summary>
    internal static unsafe syncer.Type** IdentityType(syncer.Type** _Arg)
    {
        return _Arg;
    }

    internal static unsafe google.protobuf.Message** IdentityMessage(google.protobuf.Message** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The buffer's first field is taken as its data pointer.
    /// </summary>
    internal static unsafe char* GetCharPointer(std.NativeCharBuffer* buffer)
    {
        return *(char**)buffer;
    }

    /// <summary>
    /// The data array is freed only when the first field is non-null. This method does not write to
    /// the buffer.
    /// </summary>
    internal static unsafe void FreeCharBuffer(std.NativeCharBuffer* buffer)
    {
        char* data = *(char**)buffer;
        if (data != null)
        {
            DeleteArray(data);
        }
    }

    internal static unsafe sbyte* GetSbytePointer(std.NativeSbyteBuffer* buffer)
    {
        return *(sbyte**)buffer;
    }

    internal static unsafe void FreeSbyteBuffer(std.NativeSbyteBuffer* buffer)
    {
        sbyte* data = *(sbyte**)buffer;
        if (data != null)
        {
            DeleteArray(data);
        }
    }

    internal static unsafe sbyte* GetBufferOffset(std.NativeBufferBase* buffer, uint _Off)
    {
        // The int 16 bytes into the buffer is read as the element count, and any _Off at or past
        // it goes to bkm. With a count of 10, offsets 0 to 9 pass and 10 does not.
        if ((uint)(*(int*)((nint)buffer + 16)) <= _Off)
        {
            bkm();
        }
        // Storage is the buffer's own bytes while the int at offset 20 is below 16; from 16
        // upward, the first field holds a pointer to separate storage. With 15 there, _Off 3 gives
        // buffer+3; with 31, it gives the stored pointer+3.
        sbyte* data = (sbyte*)buffer;
        if (16u <= (uint)(*(int*)((nint)buffer + 20)))
        {
            data = *(sbyte**)buffer;
        }
        return (sbyte*)((nint)data + (int)_Off);
    }

    /// <summary>
    /// These cast and view helpers reinterpret the same address as another pointer type. No memory
    /// is read or written.
    /// </summary>
    internal static unsafe char** CastToCharPtrPtr(std.NativeCharPointer* pointer)
    {
        return (char**)pointer;
    }

    /// <summary>
    /// Same steps as FreeCharBuffer: free the first-field array when it is non-null.
    /// </summary>
    internal static unsafe void FreeCharBufferChecked(std.NativeCharBuffer* buffer)
    {
        char* data = *(char**)buffer;
        if (data != null)
        {
            DeleteArray(data);
        }
    }

    internal static unsafe sbyte** CastToSbytePtrPtr(std.NativeSbytePointer* pointer)
    {
        return (sbyte**)pointer;
    }

    internal static unsafe void FreeSbyteBufferChecked(std.NativeSbyteBuffer* buffer)
    {
        sbyte* data = *(sbyte**)buffer;
        if (data != null)
        {
            DeleteArray(data);
        }
    }

    /// <summary>
    /// Performs only the bounds half of GetBufferOffset: bkm runs when _Off is at or past the int
    /// at offset 16, and nothing is returned.
    /// </summary>
    internal static unsafe void CheckBufferOffset(std.ep* buffer, uint _Off)
    {
        if ((uint)(*(int*)((nint)buffer + 16)) <= _Off)
        {
            bkm();
        }
    }

    internal static unsafe char** CastToCharPtrPtrAlt(std.NativeCharRange* range)
    {
        return (char**)range;
    }

    internal static unsafe std.NativeCharView* CastToStringView(std.NativeCharPointer* pointer)
    {
        return (std.NativeCharView*)pointer;
    }

    internal static unsafe sbyte** CastToSbytePtrPtrAlt(std.NativeSbyteRange* range)
    {
        return (sbyte**)range;
    }

    internal static unsafe std.NativeSbyteView* CastToByteView(std.NativeSbytePointer* pointer)
    {
        return (std.NativeSbyteView*)pointer;
    }

    internal static unsafe std.NativeCharView* CastToStringViewAlt(std.NativeCharRange* range)
    {
        return (std.NativeCharView*)range;
    }

    internal static unsafe std.NativeSbyteView* CastToByteViewAlt(std.NativeSbyteRange* range)
    {
        return (std.NativeSbyteView*)range;
    }

    /// <summary>
    /// _Ptr is written over the first field without freeing the previous pointer, so an earlier
    /// array must be released first or it is no longer reachable from here.
    /// </summary>
    internal static unsafe std.NativeSbyteBuffer* AssignSbyteBuffer(std.NativeSbyteBuffer* buffer, sbyte* _Ptr)
    {
        *(sbyte**)buffer = _Ptr;
        return buffer;
    }

    internal static unsafe std.NativeCharBuffer* AssignCharBuffer(std.NativeCharBuffer* buffer, char* _Ptr)
    {
        *(char**)buffer = _Ptr;
        return buffer;
    }

    /// <summary>
    /// The view argument is not read. _Ptr goes straight to DeleteArray with no null test here.
    /// </summary>
    internal static unsafe void FreeCharPointer(std.NativeCharView* view, char* _Ptr)
    {
        DeleteArray(_Ptr);
    }

    internal static unsafe void FreeSbytePointer(std.NativeSbyteView* view, sbyte* _Ptr)
    {
        DeleteArray(_Ptr);
    }

    internal static unsafe std.NativeSbytePointer* AssignSbytePointer(std.NativeSbytePointer* pointer, sbyte* _Ptr)
    {
        *(sbyte**)pointer = _Ptr;
        return pointer;
    }

    internal static unsafe std.NativeCharPointer* AssignCharPointer(std.NativeCharPointer* pointer, char* _Ptr)
    {
        *(char**)pointer = _Ptr;
        return pointer;
    }

    internal static unsafe std.NativeSbyteRange* AssignSbyteRange(std.NativeSbyteRange* range, std._Zero_then_variadic_args_t tag, sbyte** source)
    {
        *(sbyte**)range = *source;
        return range;
    }

    internal static unsafe std.NativeCharRange* AssignCharRange(std.NativeCharRange* range, std._Zero_then_variadic_args_t tag, char** source)
    {
        *(char**)range = *source;
        return range;
    }

    internal static unsafe sbyte** IdentitySbytePtr(sbyte** _Arg)
    {
        return _Arg;
    }

    internal static unsafe char** IdentityCharPtr(char** _Arg)
    {
        return _Arg;
    }
    
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor)
    {
        // Converts count to uint and forwards to the overload that takes an unsigned count.
        __ehvec_dtor(ptr, size, (uint)count, destructor);
    }

    /// <summary>
    /// Carries both the exception that started the failure and the one raised during cleanup, so
    /// neither is lost.
    /// </summary>
    internal static void ThrowNestedLoadError(Exception innerException, Exception nestedException)
    {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowLoadError(string errorMessage)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
    }

    internal static void ThrowLoadError(string errorMessage, Exception innerException)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds handler to ModuleUninitializer's handler list. RegisterUnloadEvents uses this for
    /// OnUnloadEvent.
    /// </summary>
    internal static void RegisterUninitializer(EventHandler handler)
    {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }
    
    [System.Security.SecuritySafeCritical]
    internal static unsafe Guid ToSystemGuid(_GUID* guid)
    {
        // Reads the native GUID fields in order: a 4-byte value, two 2-byte values at offsets 4
        // and 6, then the eight single bytes at offsets 8 through 15, matching the Guid
        // constructor's argument order.
        Guid result = new Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        return __scrt_native_dllmain_reason > 1u;
    }
    
    [System.Security.SecuritySafeCritical]
    internal static unsafe int KeepIntMaxAlive(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }
    
    [System.Security.SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunShutdown()
    {
        // Returns true in either of two cases: dje() holds while bdm is false, or djf() holds
        // while bdt is false and the native startup state is uninitialized. Because && binds
        // tighter than ||, the two halves are independent.
        return dje() && !bdm || djf() && !bdt && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsShutdownPending()
    {
        return ShutdownPending;
    }

    /// <summary>
    /// The Reset* methods return the progress counters and stages to their starting values. The
    /// OnUnloadEvent gate depends on FirstProgressCount being 0 and SecondProgressCount being
    /// nonzero.
    /// </summary>
    internal static void ResetSecondProgressCount()
    {
        SecondProgressCount = 0;
    }

    internal static void ResetFirstProgressCount()
    {
        FirstProgressCount = 0;
    }

    internal static void ResetIsInitialized()
    {
        IsInitialized = false;
    }

    internal static void ResetFourthProgress()
    {
        FourthProgress = CrtImplementationDetails.Progress.NotStarted;
    }

    internal static void ResetThirdProgress()
    {
        ThirdProgress = CrtImplementationDetails.Progress.NotStarted;
    }

    internal static void ResetFirstProgress()
    {
        FirstProgress = CrtImplementationDetails.Progress.NotStarted;
    }

    internal static void ResetSecondProgress()
    {
        SecondProgress = CrtImplementationDetails.Progress.NotStarted;
    }
    
    [System.Security.SecuritySafeCritical]
    internal static unsafe void SetAppDomainLoadError(CrtImplementationDetails.LanguageSupport* support)
    {
        // The message is stored before InitializeDefaultAppDomain runs, so a failure there is
        // reported with this stage's text.
        SetHandleMessage((NativeHandle*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultAppDomain();
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* support)
    {
        // As in SetAppDomainLoadError, the stage message is stored before the step it describes. A
        // ModuleLoadException built from this holder after this point carries this text.
        SetHandleMessage((NativeHandle*)support, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializer(OnUnloadEvent);
    }

    [System.Security.SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }
    
    /// <summary>
    /// Runs _exit_callback and clears bdm. _cexit and the reset of the native startup state run
    /// only when bdq is set, and clearing bdq makes a later call skip them. bdt is cleared in every
    /// case, and 0 is always returned.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int RunExitCallbacks(void* cookie)
    {
        _exit_callback();
        bdm = false;
        if (bdq)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            bdq = false;
        }
        bdt = false;
        return 0;
    }
    
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static void OnUnloadEvent(object sender, EventArgs args)
    {
        // Interlocked.Exchange lets through only the first caller that finds FirstProgressCount at
        // 0, and only while SecondProgressCount is nonzero. Later unload events do nothing until
        // ResetFirstProgressCount runs.
        if (SecondProgressCount != 0 && Interlocked.Exchange(ref FirstProgressCount, 1) == 0)
        {
            // The exit callback runs on every pass that gets here, but djz runs only when this
            // decrement brings LoadedModuleCount to zero.
            bool lastReference = Interlocked.Decrement(ref LoadedModuleCount) == 0;
            RunAppExitCallback();
            if (lastReference)
            {
                djz();
            }
        }
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void HandleUnloadFailure(CrtImplementationDetails.LanguageSupport* support, Exception innerException)
    {
        // Undoes the LoadedModuleCount increment made by LoadModuleSafely. If the exit callback or
        // djz throws, the nested load error carries both that exception and innerException.
        try
        {
            bool lastReference = Interlocked.Decrement(ref LoadedModuleCount) == 0;
            RunAppExitCallback();
            if (lastReference)
            {
                djz();
            }
        }
        catch (Exception nestedException)
        {
            ThrowNestedLoadError(innerException, nestedException);
        }
    }

    [System.Security.SecurityCritical]
    internal static unsafe CrtImplementationDetails.LanguageSupport* AllocateHandleHolder(CrtImplementationDetails.LanguageSupport* support)
    {
        AllocHandle((NativeHandle*)support);
        return support;
    }

    [System.Security.SecurityCritical]
    internal static unsafe void FreeHandleHolder(CrtImplementationDetails.LanguageSupport* support)
    {
        FreeHandle((NativeHandle*)support);
    }
    
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void LoadModuleSafely(CrtImplementationDetails.LanguageSupport* support)
    {
        // counted records whether LoadedModuleCount was incremented, so the failure path undoes
        // only an increment that actually happened.
        bool counted = false;
        // PrepareConstrainedRegions makes the runtime prepare the finally block ahead of time. A
        // thread abort therefore cannot separate the increment in the empty try's finally from
        // setting counted.
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // This general message is stored first. Any later SetHandleMessage on the same holder
            // replaces it, and the catch reads whichever text is current.
            SetHandleMessage((NativeHandle*)support, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref LoadedModuleCount);
                counted = true;
            }

            InitializeModule(support);
        }
        catch (Exception exception)
        {
            // If HandleUnloadFailure throws its nested error, that error escapes and
            // ThrowLoadError is not reached.
            if (counted)
            {
                HandleUnloadFailure(support, exception);
            }
            ThrowLoadError(GetHandleMessage((NativeHandle*)support), exception);
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe string GetHandleMessage(NativeHandle* handle)
    {
        // The holder's first four bytes keep the GCHandle as an int. AllocHandle writes it,
        // Get/SetHandleMessage read it, and FreeHandle frees it and zeroes the field. The holder
        // must therefore be allocated before either message call and not used after FreeHandle.
        nint pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        return (string)gcHandle.Target;
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe NativeHandle* SetHandleMessage(NativeHandle* handle, string t)
    {
        nint pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Target = t;
        return handle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeHandle(NativeHandle* handle)
    {
        nint pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe NativeHandle* AllocHandle(NativeHandle* handle)
    {
        // The handle starts with a null target, which SetHandleMessage fills in later.
        IntPtr pointer = (nint)GCHandle.Alloc(null);
        *(int*)handle = pointer.ToInt32();
        return handle;
    }

    /// <summary>
    /// Each node takes 8 bytes: the next-node pointer at offset 0 and the facet pointer at offset
    /// 4.
    /// </summary>
    internal static unsafe std._Fac_node* InitFacetNode(std._Fac_node* node, std._Fac_node* _Nextarg, std._Facet_base* _Facptrarg)
    {
        *(std._Fac_node**)node = _Nextarg;
        *(std._Facet_base**)((nint)node + 4) = _Facptrarg;
        return node;
    }

    /// <summary>
    /// Pops every node off _Fac_head, runs FacetNodeDestructor on it and frees its 8 bytes, until
    /// the list is empty. An empty list is left untouched.
    /// </summary>
    internal static unsafe void TidyFacetRegistry(std._Fac_tidy_reg_t* registry)
    {
        if (_Fac_head != null)
        {
            do
            {
                // The head advances before the node is destroyed, so _Fac_head never refers to
                // freed memory.
                std._Fac_node* node = _Fac_head;
                _Fac_head = *(std._Fac_node**)_Fac_head;
                FacetNodeDestructor(node);
                delete((void*)node, 8u);
            }
            while (_Fac_head != null);
        }
    }

    /// <summary>
    /// Bit 0 of flags decides whether the node's 8 bytes are freed after the destructor runs; with
    /// flags 0, only the destructor runs. The node address is returned either way.
    /// </summary>
    internal static unsafe void* DestroyFacetNode(std._Fac_node* node, uint flags)
    {
        FacetNodeDestructor(node);
        if ((flags & 1u) != 0u)
        {
            delete((void*)node, 8u);
        }
        return (void*)node;
    }

    /// <summary>
    /// Hands TidyFacetsAtExit to _atexit_m for registration.
    /// </summary>
    internal static unsafe void RegisterFacetTidy()
    {
        _atexit_m(&TidyFacetsAtExit);
    }

    /// <summary>
    /// Pushes a new node at the head of _Fac_head, so walking the list visits facets in reverse
    /// registration order.
    /// </summary>
    internal static unsafe void RegisterFacet(std._Facet_base* _This)
    {
        // Uses the same guarded pattern as the Allocate* methods, except the node's two fields are
        // filled directly instead of through a constructor.
        std._Fac_node* memory = (std._Fac_node*)@new(8u);
        bool constructed = false;
        std._Fac_node* node;
        try
        {
            if (memory != null)
            {
                *(std._Fac_node**)memory = _Fac_head;
                *(std._Facet_base**)((nint)memory + 4) = _This;
                node = memory;
            }
            else
            {
                node = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory, 8u);
            }
        }
        _Fac_head = node;
    }
    
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ValueType GetStoredObject()
    {
        // When ExitContext is set, it is taken as a GCHandle's address, and that GCHandle struct
        // is boxed and returned. Otherwise null is returned.
        if (ExitContext != null)
        {
            nint pointer = new IntPtr(ExitContext);
            return (ValueType)GCHandle.FromIntPtr(pointer);
        }
        return null;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void SetStoredObject(object value)
    {
        // ExitContext is cleared before StoreObject stores the new object.
        ExitContext = null;
        StoreObject(value);
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasStoredObject()
    {
        return LoadStoredObject() != null;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void EnterStoredScope()
    {
        // The first entry creates a fresh lock object and restarts the depth at 0, and every entry
        // then adds 1. For example, two nested entries leave ExitListIndex at 2, and two
        // ExitStoredScope calls bring it back to 0.
        if (!HasStoredObject())
        {
            SetStoredObject(new object());
            ExitListIndex = 0;
        }
        ExitListIndex = ExitListIndex + 1;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ExitStoredScope()
    {
        // Every EnterStoredScope needs a matching exit. ReleaseStoredObject runs when the depth
        // returns to zero.
        ExitListIndex = ExitListIndex - 1;
        if (ExitListIndex == 0)
        {
            ReleaseStoredObject();
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void LockStored()
    {
        // Monitor.Enter rejects a null object. TryLockStored checks HasStoredObject before calling
        // this.
        Monitor.Enter(LoadStoredObject());
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void UnlockStored()
    {
        Monitor.Exit(LoadStoredObject());
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryLockStored()
    {
        // Returns false without locking when no stored object exists.
        bool locked = false;
        if (HasStoredObject())
        {
            LockStored();
            locked = true;
        }
        return locked;
    }
    
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryUnlockStored()
    {
        bool unlocked = false;
        if (HasStoredObject())
        {
            UnlockStored();
            unlocked = true;
        }
        return unlocked;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureStoredScope()
    {
        // The scope is entered whatever HasStoredObject reports, so each call needs a matching
        // LeaveStoredScope.
        EnterStoredScope();
        return HasStoredObject();
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void LeaveStoredScope()
    {
        ExitStoredScope();
    }
    
    /// <summary>
    /// Appends func to an encoded exit-function array whose begin, end and capacity live behind the
    /// three pointers, growing the array under the stored-object lock when it is full.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
        // registered stays null unless func is appended, and only then is 0 returned. A null func,
        // a missing stored object, or an OutOfMemoryException on every growth attempt gives -1.
        delegate*<void> registered = null;
        if (func == null)
        {
            return -1;
        }
        if (TryLockStored())
        {
            try
            {
                try
                {
                    // The stored begin and end pointers are encoded, so they are decoded here and
                    // encoded again before being written back.
                    delegate*<void>* begin = (delegate*<void>*)DecodePointer((void*)*__ponexitbegin_e);
                    delegate*<void>* end = (delegate*<void>*)DecodePointer((void*)*__ponexitend_e);
                    int usedBytes = (int)((nint)end - (nint)begin);
                    // Entries are 4 bytes, so usedBytes >> 2 is the entry count, and growth
                    // happens once the count reaches the list size. For example, size 32 with 124
                    // used bytes gives 31, not above 31, so no growth; 128 used bytes gives 32 and
                    // the list grows.
                    if (*__pexit_list_size - 1u < ((uint)usedBytes >> 2))
                    {
                        try
                        {
                            // The byte size grows by itself up to 2048 bytes and the entry count
                            // by itself up to 512, keeping the two in step at 4 bytes per entry.
                            // For example, 32 entries in 128 bytes become 64 entries in 256 bytes,
                            // and 600 entries in 2400 bytes become 1112 entries in 4448 bytes.
                            uint currentBytes = *__pexit_list_size * 4u;
                            uint growBytes;
                            if (currentBytes < 2048u)
                            {
                                growBytes = currentBytes;
                            }
                            else
                            {
                                growBytes = 2048u;
                            }
                            IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(currentBytes + growBytes)));
                            // end is rebuilt from the saved byte offset because ReAllocHGlobal may
                            // move the block.
                            end = (delegate*<void>*)((nint)grown.ToPointer() + usedBytes);
                            begin = (delegate*<void>*)grown.ToPointer();
                            uint count = *__pexit_list_size;
                            uint growCount;
                            if (512u < count)
                            {
                                growCount = 512u;
                            }
                            else
                            {
                                growCount = count;
                            }
                            *__pexit_list_size = count + growCount;
                        }
                        catch (OutOfMemoryException)
                        {
                            // Used when the larger block cannot be had: this grows by just 16
                            // bytes, or four entries. If this also fails, the outer catch ends the
                            // call without appending.
                            IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(*__pexit_list_size * 4u + 16u)));
                            end = (delegate*<void>*)((nint)grown.ToPointer() - (nint)begin + (nint)end);
                            begin = (delegate*<void>*)grown.ToPointer();
                            *__pexit_list_size = *__pexit_list_size + 4u;
                        }
                    }
                    *end = func;
                    // end moves past the new entry, so it stays one past the last stored function.
                    end = end + 1;
                    registered = func;
                    *__ponexitbegin_e = (delegate*<void>*)EncodePointer((void*)begin);
                    *__ponexitend_e = (delegate*<void>*)EncodePointer((void*)end);
                }
                catch (OutOfMemoryException)
                {
                }
            }
            finally
            {
                // The lock is released even when an exception escapes.
                TryUnlockStored();
            }

            if (registered != null)
            {
                return 0;
            }
        }
        return -1;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        // The initial list is 128 bytes, room for 32 four-byte entries, and begin equal to end
        // means empty. 1 is returned only if EnsureStoredScope reports a stored object.
        int initialized = 0;
        if (EnsureStoredScope())
        {
            IntPtr list = Marshal.AllocHGlobal(128);
            __onexitbegin_m = (delegate*<void>*)EncodePointer(list.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size_m = 32u;
            initialized = 1;
        }
        return initialized;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        // Sets up the app-domain list the same way, except this method returns 1 whether or not
        // the list was created.
        if (EnsureStoredScope())
        {
            IntPtr list = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(list.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        // methodToken's value is read as a metadata token and resolved against this module. The
        // method's native entry address is returned.
        IntPtr functionPointer;
        RuntimeMethodHandle methodHandle;
        ModuleHandle module = GetThisModuleHandle();
        methodHandle = module.ResolveMethodHandle((int)methodToken);
        functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}

/// <summary>
/// Exposes Module1.abort as Abort, and the private constructor keeps the class from being
/// instantiated.
/// </summary>
public class Crash
{
    public static void Abort()
    {
        Module1.abort();
    }

    private Crash()
    {
    }
}
