// Stand-in for the native half of the bridge module: the sync engine's and the C++ runtime's
// functions and data that Module1 binds to inside its own module. The engine cannot be had, so
// these are declarations only, like the "binds to native code in this module" externs in Module1.
// Compiled into msclr (Module1 is partial).
using System;
using System.Runtime.CompilerServices;
using System.Security;

internal unsafe partial class Module1
{
    internal static bool ShutdownPending;
    internal static bool bdm;
    internal static bool bdq;
    internal static bool bdt;
    internal static int LoadedModuleCount;
    internal static unsafe std._Fac_node* _Fac_head;
    internal static unsafe delegate*<void>* __onexitbegin_m;
    internal static unsafe delegate*<void>* __onexitend_m;
    internal static uint __exit_list_size_m;
    internal static uint __scrt_native_dllmain_reason;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    internal static unsafe proto.bridge.FromJs* DefaultFromJs;
    internal static unsafe proto.bridge.FromJs_SendPresence* DefaultSendPresence;
    internal static unsafe proto.bridge.FromJs_DownloadFile* DefaultDownloadFile;
    internal static unsafe proto.api.ImportFileResponse* DefaultImportFileResponse;
    internal static unsafe proto.handlers.LoadData_Response* DefaultLoadDataResponse;

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void WriteCString(std.ostream* p0, sbyte* p1);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void DecrementGetPointer(std.streambuf* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void blg(uint p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void bkm();
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void bgq(global::dd* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void bgr(global::dd* p0, int p1, int p2);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe std.NativeBufferBase* AppendChars(std.NativeBufferBase* p0, sbyte* p1, uint p2);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe std.codecvt* UseCodecvtFacet(std.locale* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void btu(aen* p0, aec* p1);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe global::WindowsAPI* ConstructWindowsApi(global::WindowsAPI* p0, int p1, std.NativeBufferBase* p2, std.NativeBufferBase* p3, std.NativeBufferBase* p4, std.NativeBufferBase* p5);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe bool SendApiMessage(global::WindowsAPI* p0, std.NativeBufferBase* p1, std.NativeBufferBase* p2, global::Message* p3, bool p4, int* p5);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe int bsj(aee* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void InitFileBuffer(filebuf* p0, global::_iobuf* p1, filebuf._Initfl p2);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void SetPutBackArea(filebuf* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void bpm(adx* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void bny(adt* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void ClearSessionElements(google.protobuf.@internal.RepeatedPtrFieldBase* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void ClearUserPresenceElements(google.protobuf.@internal.RepeatedPtrFieldBase* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe syncer.Session* AddSessionElement(google.protobuf.@internal.RepeatedPtrFieldBase* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe syncer.Session* GetSessionElement(google.protobuf.@internal.RepeatedPtrFieldBase* p0, int p1);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe syncer.UserPresence* AddUserPresenceElement(google.protobuf.@internal.RepeatedPtrFieldBase* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe syncer.UserPresence* GetUserPresenceElement(google.protobuf.@internal.RepeatedPtrFieldBase* p0, int p1);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe std.NativeBufferBase* AddStringElement(google.protobuf.@internal.RepeatedPtrFieldBase* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe syncer.LoadData_Request_CellSectionLoad* AddCellSectionLoadElement(google.protobuf.@internal.RepeatedPtrFieldBase* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe proto.users.Email* GetEmailElement(google.protobuf.@internal.RepeatedPtrFieldBase* p0, int p1);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe syncer.LinkedAccountData* AddLinkedAccountDataElement(google.protobuf.@internal.RepeatedPtrFieldBase* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe syncer.LoadData_Request_BulkLoad* AddBulkLoadElement(google.protobuf.@internal.RepeatedPtrFieldBase* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void cru(std.NodeBase* p0, std.ListNode* p1);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void cxd(std.NodeHandleBase* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe std.ListNode* cwq(std.TreeBase* p0, proto.section.Section_Type* p1);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void cwr(std.ListContainer* p0, std.NodeHandle* p1, std.NodeHandle p2, proto.section.Section_Type* p3, std.ListNode* p4);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe std.NativeBufferBase* InsertChars(std.NativeBufferBase* p0, uint p1, sbyte* p2, uint p3);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe std.NativeBufferBase* AssignChars(std.NativeBufferBase* p0, sbyte* p1, uint p2);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe uint FindInBuffer(sbyte* p0, uint p1, uint p2, sbyte* p3, uint p4);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void FacetNodeDestructor(std._Fac_node* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void TidyFacetsAtExit();
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe int _atexit_m(delegate*<void> p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _exit_callback();
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _app_exit_callback();
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void __ehvec_dtor(void* p0, uint p1, uint p2, delegate*<void*, void> p3);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern bool dje();
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern bool djf();
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void InitializeDefaultAppDomain();
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern unsafe void InitializeModule(CrtImplementationDetails.LanguageSupport* p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void djz();
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void StoreObject(object p0);
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern object LoadStoredObject();
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void ReleaseStoredObject();
}

// The C++/CLI runtime's module classes that Module1.Runtime names.
namespace CrtImplementationDetails
{
    internal class ThisModule
    {
    }

    internal class ModuleLoadException : Exception
    {
        internal ModuleLoadException(string message) : base(message)
        {
        }

        internal ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Unlike the C++/CLI runtime's class, which keeps the third argument as its nested
        /// exception, this stub drops nestedException, so only message and innerException reach the
        /// base class.
        /// </summary>
        internal ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Runs the registered handlers when the app domain unloads or the process exits.
    /// </summary>
    internal sealed class ModuleUninitializer
    {
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        /// <summary>
        /// The runtime's ModuleUninitializer pushes handlers onto a stack and runs them last-added
        /// first from its own single handler; this stub subscribes each handler to DomainUnload and
        /// ProcessExit directly, so handlers run in the order added, and one handler runs again if
        /// both events are raised.
        /// </summary>
        internal void AddHandler(EventHandler handler)
        {
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }
    }
}
