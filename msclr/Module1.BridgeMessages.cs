/*
 * Reads and writes fields of native bridge, handler and syncer message objects at fixed byte
 * offsets, treating every stored pointer as a 32-bit integer. Getters ending in OrDefault return a
 * sub-message pointer, and when the object's own slot is zero they read the same slot of a shared
 * default instance instead. Mark methods set a presence bit in the object's bit word. GetOrCreate
 * methods set that bit, build the sub-message on first use and cache it in its slot, so repeated
 * calls return the same object. The remaining helpers detach owned sub-messages, walk repeated
 * pointer fields, inspect small-buffer string objects and reinterpret slots as pointer arrays.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Pointers are stored as 32-bit integers, so the int at offset 8 is cast straight to the
    /// pointer type. No fallback is applied, so a zero slot comes back as null.
    /// </summary>
    internal static unsafe std.NativeBufferBase* GetForegroundObjectPointer(proto.bridge.FromJs_SetForegroundObject* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 8));
    }

    /// <summary>
    /// Returns true for any nonzero byte at offset 12, not only 1. MarshalAs U1 makes the result a
    /// one-byte boolean at the interop boundary.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsForegroundObjectVisible(proto.bridge.FromJs_SetForegroundObject* f)
    {
        return *(sbyte*)((nint)f + 12) != 0;
    }

    /// <summary>
    /// Same one-byte test as IsForegroundObjectVisible, but at offset 13, the byte right after it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsForegroundObjectLocked(proto.bridge.FromJs_SetForegroundObject* f)
    {
        return *(sbyte*)((nint)f + 13) != 0;
    }

    /// <summary>
    /// When this message's own slot is zero, the method reads the session pointer at offset 4 of
    /// DefaultSendPresence, so callers get the default's value rather than zero.
    /// </summary>
    internal static unsafe syncer.Session* GetPresenceSessionOrDefault(proto.bridge.FromJs_SendPresence* f)
    {
        uint field = (uint)(*(int*)((nint)f + 4));
        uint result;
        // Zero means no sub-message was ever stored in this instance.
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultSendPresence + 4));
        }

        return (syncer.Session*)result;
    }

    /// <summary>
    /// The count lives at offset 8, which is offset 4 inside the repeated field returned by
    /// GetOpenMoleObjectIdList. This matches GetFieldCountFromJg reading offset 4 of that field.
    /// </summary>
    internal static unsafe int GetOpenMoleObjectIdCount(proto.bridge.FromJs_SetOpenMoleObjectIds* f)
    {
        return *(int*)((nint)f + 8);
    }

    /// <summary>
    /// Returns the address of the embedded repeated field, not a pointer read from it, so the
    /// result is valid only while the message lives. Pass it to GetRepeatedFirstElement and
    /// GetRepeatedEndElement to iterate.
    /// </summary>
    internal static unsafe google.protobuf.RepeatedPtrFieldRef* GetOpenMoleObjectIdList(proto.bridge.FromJs_SetOpenMoleObjectIds* f)
    {
        return (google.protobuf.RepeatedPtrFieldRef*)((nint)f + 4);
    }

    /// <summary>
    /// Export handles sit in consecutive 4-byte slots from offset 4 through 24: path, name,
    /// options, source, target, format. Each getter returns the stored pointer with no default
    /// fallback.
    /// </summary>
    internal static unsafe std.NativeBufferBase* GetExportToFilePathHandle(proto.bridge.FromJs_ExportToFile* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 4));
    }

    internal static unsafe std.NativeBufferBase* GetExportToFileNameHandle(proto.bridge.FromJs_ExportToFile* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 8));
    }

    /// <summary>
    /// The enum is a plain 32-bit integer after the last handle slot. No range check is done, so
    /// any stored integer becomes an enum value.
    /// </summary>
    internal static unsafe proto.bridge.ExportFileType GetExportFileType(proto.bridge.FromJs_ExportToFile* f)
    {
        return (proto.bridge.ExportFileType)(*(int*)((nint)f + 28));
    }

    internal static unsafe std.NativeBufferBase* GetExportToFileOptionsHandle(proto.bridge.FromJs_ExportToFile* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 12));
    }

    internal static unsafe std.NativeBufferBase* GetExportToFileSourceHandle(proto.bridge.FromJs_ExportToFile* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 16));
    }

    internal static unsafe std.NativeBufferBase* GetExportToFileTargetHandle(proto.bridge.FromJs_ExportToFile* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 20));
    }

    internal static unsafe std.NativeBufferBase* GetExportToFileFormatHandle(proto.bridge.FromJs_ExportToFile* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 24));
    }

    /// <summary>
    /// Tests only the lowest bit of the 32-bit word at offset 12 and ignores its other bits. Word 5
    /// gives true; word 4 gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsImportFileOverwrite(proto.bridge.FromJs_ImportFile* f)
    {
        return (*(uint*)((nint)f + 12) & 1) != 0;
    }

    internal static unsafe std.NativeBufferBase* GetImportFileSourceHandle(proto.bridge.FromJs_ImportFile* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 4));
    }

    internal static unsafe std.NativeBufferBase* GetOpenObjectWindowTargetHandle(proto.bridge.FromJs_OpenObjectInNewWindow* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 4));
    }

    internal static unsafe std.NativeBufferBase* GetOpenObjectWindowOptionsHandle(proto.bridge.FromJs_OpenObjectInNewWindow* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 8));
    }

    /// <summary>
    /// Print handles use the same layout as the export handles: consecutive 4-byte pointer slots
    /// from offset 4 to 20, with no fallback.
    /// </summary>
    internal static unsafe std.NativeBufferBase* GetPrintDocumentTitleHandle(proto.bridge.FromJs_PrintDocument* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 4));
    }

    internal static unsafe std.NativeBufferBase* GetPrintDocumentSettingsHandle(proto.bridge.FromJs_PrintDocument* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 8));
    }

    internal static unsafe std.NativeBufferBase* GetPrintDocumentRangeHandle(proto.bridge.FromJs_PrintDocument* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 12));
    }

    internal static unsafe std.NativeBufferBase* GetPrintDocumentCopiesHandle(proto.bridge.FromJs_PrintDocument* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 16));
    }

    internal static unsafe std.NativeBufferBase* GetPrintDocumentPrinterHandle(proto.bridge.FromJs_PrintDocument* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 20));
    }

    internal static unsafe std.NativeBufferBase* GetDownloadFileUrlHandle(proto.bridge.FromJs_DownloadFile* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 4));
    }

    /// <summary>
    /// Shifts the word at offset 20 right by one and keeps the low bit, which tests bit 1. Word 3
    /// gives 1 and true; word 1 gives 0 and false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDownloadFileCompressed(proto.bridge.FromJs_DownloadFile* f)
    {
        return (*(uint*)((nint)f + 20) >> 1 & 1) != 0;
    }

    internal static unsafe std.NativeBufferBase* GetDownloadFileDestinationHandle(proto.bridge.FromJs_DownloadFile* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 8));
    }

    /// <summary>
    /// Falls back to offset 12 of DefaultDownloadFile when this message's slot is zero.
    /// </summary>
    internal static unsafe syncer.Message_File* GetDownloadFileMessageOrDefault(proto.bridge.FromJs_DownloadFile* f)
    {
        uint field = (uint)(*(int*)((nint)f + 12));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultDownloadFile + 12));
        }

        return (syncer.Message_File*)result;
    }

    internal static unsafe std.NativeBufferBase* GetSwitchAccountIdHandle(proto.bridge.FromJs_SwitchAccount* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 4));
    }

    /// <summary>
    /// Reads the operation code at offset 4. It tells callers which of the sub-message getters
    /// below carries the payload.
    /// </summary>
    internal static unsafe proto.bridge.FromJs_Op GetFromJsOperation(proto.bridge.FromJs* f)
    {
        return (proto.bridge.FromJs_Op)(*(int*)((nint)f + 4));
    }

    /// <summary>
    /// Returns the request id at offset 8 as stored, with no validation.
    /// </summary>
    internal static unsafe int GetFromJsRequestId(proto.bridge.FromJs* f)
    {
        return *(int*)((nint)f + 8);
    }

    /// <summary>
    /// Every FromJs sub-message getter below follows one pattern. It reads the slot at a fixed
    /// offset, and if that is zero it reads the same offset of DefaultFromJs. The instance and the
    /// default share one layout, so each offset must be the same in both reads of a getter.
    /// </summary>
    internal static unsafe proto.bridge.FromJs_LocalHistoryStateChange* GetFromJsLocalHistoryStateChangeOrDefault(proto.bridge.FromJs* f)
    {
        uint field = (uint)(*(int*)((nint)f + 12));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            // Reading the matching offset of the default keeps the result the same as an unset
            // field would give.
            result = (uint)(*(int*)((nint)DefaultFromJs + 12));
        }

        return (proto.bridge.FromJs_LocalHistoryStateChange*)result;
    }

    internal static unsafe proto.bridge.FromJs_OpenLink* GetFromJsOpenLinkOrDefault(proto.bridge.FromJs* f)
    {
        uint field = (uint)(*(int*)((nint)f + 88));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultFromJs + 88));
        }

        return (proto.bridge.FromJs_OpenLink*)result;
    }

    internal static unsafe proto.bridge.FromJs_SendTransientSections* GetFromJsSendTransientSectionsOrDefault(proto.bridge.FromJs* f)
    {
        uint field = (uint)(*(int*)((nint)f + 144));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultFromJs + 144));
        }

        return (proto.bridge.FromJs_SendTransientSections*)result;
    }

    internal static unsafe syncer.LoadData_Request* GetFromJsLoadDataRequestOrDefault(proto.bridge.FromJs* f)
    {
        uint field = (uint)(*(int*)((nint)f + 152));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultFromJs + 152));
        }

        return (syncer.LoadData_Request*)result;
    }

    internal static unsafe syncer.CallHandler_Request* GetFromJsCallHandlerRequestOrDefault(proto.bridge.FromJs* f)
    {
        uint field = (uint)(*(int*)((nint)f + 160));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultFromJs + 160));
        }

        return (syncer.CallHandler_Request*)result;
    }

    internal static unsafe proto.bridge.FromJs_SetActiveDocumentEditor* GetFromJsSetActiveDocumentEditorOrDefault(proto.bridge.FromJs* f)
    {
        uint field = (uint)(*(int*)((nint)f + 164));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultFromJs + 164));
        }

        return (proto.bridge.FromJs_SetActiveDocumentEditor*)result;
    }

    internal static unsafe proto.bridge.FromJs_SetForegroundObject* GetFromJsSetForegroundObjectOrDefault(proto.bridge.FromJs* f)
    {
        uint field = (uint)(*(int*)((nint)f + 168));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultFromJs + 168));
        }

        return (proto.bridge.FromJs_SetForegroundObject*)result;
    }

    internal static unsafe proto.bridge.FromJs_SendPresence* GetFromJsSendPresenceOrDefault(proto.bridge.FromJs* f)
    {
        uint field = (uint)(*(int*)((nint)f + 172));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultFromJs + 172));
        }

        return (proto.bridge.FromJs_SendPresence*)result;
    }

    internal static unsafe proto.bridge.FromJs_SetOpenMoleObjectIds* GetFromJsSetOpenMoleObjectIdsOrDefault(proto.bridge.FromJs* f)
    {
        uint field = (uint)(*(int*)((nint)f + 176));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultFromJs + 176));
        }

        return (proto.bridge.FromJs_SetOpenMoleObjectIds*)result;
    }

    internal static unsafe proto.bridge.FromJs_ExportToFile* GetFromJsExportToFileOrDefault(proto.bridge.FromJs* f)
    {
        uint field = (uint)(*(int*)((nint)f + 204));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultFromJs + 204));
        }

        return (proto.bridge.FromJs_ExportToFile*)result;
    }

    internal static unsafe proto.bridge.FromJs_ImportFile* GetFromJsImportFileOrDefault(proto.bridge.FromJs* f)
    {
        uint field = (uint)(*(int*)((nint)f + 208));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultFromJs + 208));
        }

        return (proto.bridge.FromJs_ImportFile*)result;
    }

    internal static unsafe proto.bridge.FromJs_OpenObjectInNewWindow* GetFromJsOpenObjectInNewWindowOrDefault(proto.bridge.FromJs* f)
    {
        uint field = (uint)(*(int*)((nint)f + 212));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultFromJs + 212));
        }

        return (proto.bridge.FromJs_OpenObjectInNewWindow*)result;
    }

    internal static unsafe proto.bridge.FromJs_PrintDocument* GetFromJsPrintDocumentOrDefault(proto.bridge.FromJs* f)
    {
        uint field = (uint)(*(int*)((nint)f + 220));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultFromJs + 220));
        }

        return (proto.bridge.FromJs_PrintDocument*)result;
    }

    internal static unsafe proto.bridge.FromJs_DownloadFile* GetFromJsDownloadFileOrDefault(proto.bridge.FromJs* f)
    {
        uint field = (uint)(*(int*)((nint)f + 224));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultFromJs + 224));
        }

        return (proto.bridge.FromJs_DownloadFile*)result;
    }

    internal static unsafe proto.bridge.FromJs_SwitchAccount* GetFromJsSwitchAccountOrDefault(proto.bridge.FromJs* f)
    {
        uint field = (uint)(*(int*)((nint)f + 232));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultFromJs + 232));
        }

        return (proto.bridge.FromJs_SwitchAccount*)result;
    }

    /// <summary>
    /// Sets bit 1 in the presence word at offset 12 without touching the value byte, so the field
    /// counts as present with whatever value it already holds.
    /// </summary>
    internal static unsafe void MarkExportToFileResponseSet(proto.bridge.FromJsResponse_ExportToFile* f)
    {
        *(int*)((nint)f + 12) |= 1;
    }

    /// <summary>
    /// Sets the presence bit, then stores exactly 1 or 0 at offset 4, so later nonzero tests agree
    /// with the value passed.
    /// </summary>
    internal static unsafe void SetExportToFileResponseSuccess(proto.bridge.FromJsResponse_ExportToFile* f, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(int*)((nint)f + 12) |= 1;
        *(sbyte*)((nint)f + 4) = (value ? ((sbyte)1) : ((sbyte)0));
    }

    /// <summary>
    /// The ImportFile response keeps its presence word at offset 16. Bit 1 and bit 2 mark two
    /// separate fields and can be set independently.
    /// </summary>
    internal static unsafe void MarkImportFileResponseFirstSet(proto.bridge.FromJsResponse_ImportFile* f)
    {
        *(int*)((nint)f + 16) |= 1;
    }

    internal static unsafe void MarkImportFileResponseSecondSet(proto.bridge.FromJsResponse_ImportFile* f)
    {
        *(int*)((nint)f + 16) |= 2;
    }

    /// <summary>
    /// Same layout as the export response: presence word at offset 12, value byte at offset 4.
    /// </summary>
    internal static unsafe void MarkPrintDocumentResponseSet(proto.bridge.FromJsResponse_PrintDocument* f)
    {
        *(int*)((nint)f + 12) |= 1;
    }

    internal static unsafe void SetPrintDocumentResponseSuccess(proto.bridge.FromJsResponse_PrintDocument* f, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(int*)((nint)f + 12) |= 1;
        *(sbyte*)((nint)f + 4) = (value ? ((sbyte)1) : ((sbyte)0));
    }

    /// <summary>
    /// Bit 1 of the word at offset 48 pairs with the LoadData slot at offset 4.
    /// ReleaseFromJsResponseLoadData clears the same bit.
    /// </summary>
    internal static unsafe void MarkFromJsResponseFieldSet(proto.bridge.FromJsResponse* f)
    {
        *(int*)((nint)f + 48) |= 1;
    }

    /// <summary>
    /// AND with -2 (every bit but the lowest) clears only bit 1; for example, word 7 becomes 6.
    /// </summary>
    internal static unsafe void ClearFromJsResponseFieldSet(proto.bridge.FromJsResponse* f)
    {
        *(int*)((nint)f + 48) &= -2;
    }

    /// <summary>
    /// Clears the presence bit, takes the pointer and zeroes the slot, so ownership passes to the
    /// caller and the response no longer refers to the object. Returns null if the slot held zero.
    /// </summary>
    internal static unsafe syncer.LoadData_Response* ReleaseFromJsResponseLoadData(proto.bridge.FromJsResponse* f)
    {
        *(int*)((nint)f + 48) &= -2;
        // The pointer must be read before the slot is zeroed on the next line, or it would be
        // lost.
        syncer.LoadData_Response* result = (syncer.LoadData_Response*)(*(int*)((nint)f + 4));
        *(int*)((nint)f + 4) = 0;
        return result;
    }

    /// <summary>
    /// Bit 2 of the word at offset 48 pairs with the CallHandler slot at offset 8.
    /// </summary>
    internal static unsafe void MarkFromJsResponseSecondFieldSet(proto.bridge.FromJsResponse* f)
    {
        *(int*)((nint)f + 48) |= 2;
    }

    /// <summary>
    /// Sets the presence bit first, then builds the CallHandler response only when the slot at
    /// offset 8 is zero. Later calls return the cached object.
    /// </summary>
    internal static unsafe syncer.CallHandler_Response* GetOrCreateFromJsResponseCallHandler(proto.bridge.FromJsResponse* f)
    {
        *(int*)((nint)f + 48) |= 2;
        // A nonzero slot means an object already exists, and it is reused as is.
        if (*(int*)((nint)f + 8) == 0)
        {
            // The block is 28 bytes. The failure path passes the same size to delete, so the block
            // freed matches the one allocated.
            syncer.CallHandler_Response* ptr = (syncer.CallHandler_Response*)@new(28u);
            // Stays false only if the constructor throws, which tells the finally block to free
            // the raw block.
            bool flag = false;
            syncer.CallHandler_Response* arena;
            try
            {
                // If allocation returned null, no constructor runs and zero is stored, so the
                // method returns null.
                if (ptr != null)
                {
                    arena = ConstructCallHandlerResponse(ptr);
                }
                else
                {
                    arena = null;
                }

                flag = true;
            }
            finally
            {
                // On an exception the raw block is freed and the exception keeps propagating. The
                // store below is then skipped, so the slot keeps its zero.
                if (!flag)
                {
                    delete(ptr, 28u);
                }
            }

            *(int*)((nint)f + 8) = (int)arena;
        }

        // Re-reads the slot, so a fresh object and an existing one are returned the same way.
        return (syncer.CallHandler_Response*)(*(int*)((nint)f + 8));
    }

    /// <summary>
    /// Bit 8 pairs with the ExportToFile slot at offset 16. Bit 4 of this word is not set by any
    /// method in this class.
    /// </summary>
    internal static unsafe void MarkFromJsResponseThirdFieldSet(proto.bridge.FromJsResponse* f)
    {
        *(int*)((nint)f + 48) |= 8;
    }

    /// <summary>
    /// Same create-on-first-use pattern, with a 16-byte block cached at offset 16.
    /// </summary>
    internal static unsafe proto.bridge.FromJsResponse_ExportToFile* GetOrCreateFromJsResponseExportToFile(proto.bridge.FromJsResponse* f)
    {
        *(int*)((nint)f + 48) |= 8;
        if (*(int*)((nint)f + 16) == 0)
        {
            proto.bridge.FromJsResponse_ExportToFile* ptr = (proto.bridge.FromJsResponse_ExportToFile*)@new(16u);
            bool flag = false;
            proto.bridge.FromJsResponse_ExportToFile* arena;
            try
            {
                if (ptr != null)
                {
                    arena = ConstructExportToFileResponse(ptr);
                }
                else
                {
                    arena = null;
                }

                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete(ptr, 16u);
                }
            }

            *(int*)((nint)f + 16) = (int)arena;
        }

        return (proto.bridge.FromJsResponse_ExportToFile*)(*(int*)((nint)f + 16));
    }

    /// <summary>
    /// Bit 16 pairs with the ImportFile slot at offset 20.
    /// </summary>
    internal static unsafe void MarkFromJsResponseFourthFieldSet(proto.bridge.FromJsResponse* f)
    {
        *(int*)((nint)f + 48) |= 16;
    }

    /// <summary>
    /// Builds a 20-byte ImportFile response on first use and caches it at offset 20.
    /// </summary>
    internal static unsafe proto.bridge.FromJsResponse_ImportFile* GetOrCreateFromJsResponseImportFile(proto.bridge.FromJsResponse* f)
    {
        *(int*)((nint)f + 48) |= 16;
        if (*(int*)((nint)f + 20) == 0)
        {
            proto.bridge.FromJsResponse_ImportFile* ptr = (proto.bridge.FromJsResponse_ImportFile*)@new(20u);
            bool flag = false;
            proto.bridge.FromJsResponse_ImportFile* arena;
            try
            {
                if (ptr != null)
                {
                    arena = ConstructBridgeImportFileResponse(ptr);
                }
                else
                {
                    arena = null;
                }

                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete(ptr, 20u);
                }
            }

            *(int*)((nint)f + 20) = (int)arena;
        }

        return (proto.bridge.FromJsResponse_ImportFile*)(*(int*)((nint)f + 20));
    }

    /// <summary>
    /// Bit 32 pairs with the PrintDocument slot at offset 24.
    /// </summary>
    internal static unsafe void MarkFromJsResponseFifthFieldSet(proto.bridge.FromJsResponse* f)
    {
        *(int*)((nint)f + 48) |= 32;
    }

    /// <summary>
    /// Builds a 16-byte PrintDocument response on first use and caches it at offset 24.
    /// </summary>
    internal static unsafe proto.bridge.FromJsResponse_PrintDocument* GetOrCreateFromJsResponsePrintDocument(proto.bridge.FromJsResponse* f)
    {
        *(int*)((nint)f + 48) |= 32;
        if (*(int*)((nint)f + 24) == 0)
        {
            proto.bridge.FromJsResponse_PrintDocument* ptr = (proto.bridge.FromJsResponse_PrintDocument*)@new(16u);
            bool flag = false;
            proto.bridge.FromJsResponse_PrintDocument* arena;
            try
            {
                if (ptr != null)
                {
                    arena = ConstructPrintDocumentResponse(ptr);
                }
                else
                {
                    arena = null;
                }

                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete(ptr, 16u);
                }
            }

            *(int*)((nint)f + 24) = (int)arena;
        }

        return (proto.bridge.FromJsResponse_PrintDocument*)(*(int*)((nint)f + 24));
    }

    /// <summary>
    /// The presence word is at offset 20. This method sets bit 1;
    /// MarkToJsOpenChatMoleSecondFieldSet sets bit 2.
    /// </summary>
    internal static unsafe void MarkToJsOpenChatMoleFieldSet(proto.bridge.ToJs_OpenChatMole* f)
    {
        *(int*)((nint)f + 20) |= 1;
    }

    internal static unsafe void MarkToJsOpenChatMoleSecondFieldSet(proto.bridge.ToJs_OpenChatMole* f)
    {
        *(int*)((nint)f + 20) |= 2;
    }

    /// <summary>
    /// Bit 1 at offset 12 pairs with the ChangesData slot at offset 4 used by
    /// GetOrCreateToJsUpdateChangesData.
    /// </summary>
    internal static unsafe void MarkToJsUpdateFromHandlerSet(proto.bridge.ToJs_UpdateFromHandler* f)
    {
        *(int*)((nint)f + 12) |= 1;
    }

    /// <summary>
    /// Builds a 136-byte ChangesData on first use. GetOrCreateToJsLinkedAccountChangesData uses the
    /// same size and constructor on a message with the same layout: presence word at 12, slot at 4.
    /// </summary>
    internal static unsafe syncer.ChangesData* GetOrCreateToJsUpdateChangesData(proto.bridge.ToJs_UpdateFromHandler* f)
    {
        *(int*)((nint)f + 12) |= 1;
        if (*(int*)((nint)f + 4) == 0)
        {
            syncer.ChangesData* ptr = (syncer.ChangesData*)@new(136u);
            bool flag = false;
            syncer.ChangesData* arena;
            try
            {
                if (ptr != null)
                {
                    arena = ConstructChangesData(ptr);
                }
                else
                {
                    arena = null;
                }

                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete(ptr, 136u);
                }
            }

            *(int*)((nint)f + 4) = (int)arena;
        }

        return (syncer.ChangesData*)(*(int*)((nint)f + 4));
    }

    /// <summary>
    /// Presence word at offset 16: bit 1 is set here, and bit 2 goes with the value at offset 8.
    /// </summary>
    internal static unsafe void MarkToJsInvokeShortcutSet(proto.bridge.ToJs_InvokeKeyboardShortcut* f)
    {
        *(int*)((nint)f + 16) |= 1;
    }

    internal static unsafe void MarkToJsInvokeShortcutValueSet(proto.bridge.ToJs_InvokeKeyboardShortcut* f)
    {
        *(int*)((nint)f + 16) |= 2;
    }

    /// <summary>
    /// Sets the presence bit and stores the value. The cast keeps all 32 bits, so 4294967295 is
    /// stored as -1 and reads back unchanged as unsigned.
    /// </summary>
    internal static unsafe void SetToJsInvokeShortcutValue(proto.bridge.ToJs_InvokeKeyboardShortcut* f, uint value)
    {
        *(int*)((nint)f + 16) |= 2;
        *(int*)((nint)f + 8) = (int)value;
    }

    /// <summary>
    /// Sets bit 1 at offset 12 to mark the focus message present; no slot is written.
    /// </summary>
    internal static unsafe void MarkToJsFocusMessageSet(proto.bridge.ToJs_FocusMessage* f)
    {
        *(int*)((nint)f + 12) |= 1;
    }

    internal static unsafe void MarkToJsLinkedAccountSet(proto.bridge.ToJs_UpdateLinkedAccountData* f)
    {
        *(int*)((nint)f + 12) |= 1;
    }

    /// <summary>
    /// Same 136-byte ChangesData creation as for the update-from-handler message.
    /// </summary>
    internal static unsafe syncer.ChangesData* GetOrCreateToJsLinkedAccountChangesData(proto.bridge.ToJs_UpdateLinkedAccountData* f)
    {
        *(int*)((nint)f + 12) |= 1;
        if (*(int*)((nint)f + 4) == 0)
        {
            syncer.ChangesData* ptr = (syncer.ChangesData*)@new(136u);
            bool flag = false;
            syncer.ChangesData* arena;
            try
            {
                if (ptr != null)
                {
                    arena = ConstructChangesData(ptr);
                }
                else
                {
                    arena = null;
                }

                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete(ptr, 136u);
                }
            }

            *(int*)((nint)f + 4) = (int)arena;
        }

        return (syncer.ChangesData*)(*(int*)((nint)f + 4));
    }

    /// <summary>
    /// ToJs uses two presence words: offset 272 for this bit (1 &lt;&lt; 18) and offset 276 for the
    /// ones below. The same value 262144 in MarkToJsFocusMessageRootSet is a different bit, because
    /// it is in the word at 276.
    /// </summary>
    internal static unsafe void MarkToJsOpenChatMoleRootSet(proto.bridge.ToJs* f)
    {
        *(int*)((nint)f + 272) |= 262144;
    }

    /// <summary>
    /// Builds a 24-byte OpenChatMole on first use and caches it at offset 72 of the root message.
    /// </summary>
    internal static unsafe proto.bridge.ToJs_OpenChatMole* GetOrCreateToJsOpenChatMole(proto.bridge.ToJs* f)
    {
        *(int*)((nint)f + 272) |= 262144;
        if (*(int*)((nint)f + 72) == 0)
        {
            proto.bridge.ToJs_OpenChatMole* ptr = (proto.bridge.ToJs_OpenChatMole*)@new(24u);
            bool flag = false;
            proto.bridge.ToJs_OpenChatMole* arena;
            try
            {
                if (ptr != null)
                {
                    arena = ConstructOpenChatMole(ptr);
                }
                else
                {
                    arena = null;
                }

                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete(ptr, 24u);
                }
            }

            *(int*)((nint)f + 72) = (int)arena;
        }

        return (proto.bridge.ToJs_OpenChatMole*)(*(int*)((nint)f + 72));
    }

    /// <summary>
    /// 16384 is bit 14 of the word at offset 276, paired with the slot at offset 184.
    /// </summary>
    internal static unsafe void MarkToJsUpdateFromHandlerRootSet(proto.bridge.ToJs* f)
    {
        *(int*)((nint)f + 276) |= 16384;
    }

    internal static unsafe proto.bridge.ToJs_UpdateFromHandler* GetOrCreateToJsUpdateFromHandler(proto.bridge.ToJs* f)
    {
        *(int*)((nint)f + 276) |= 16384;
        if (*(int*)((nint)f + 184) == 0)
        {
            proto.bridge.ToJs_UpdateFromHandler* ptr = (proto.bridge.ToJs_UpdateFromHandler*)@new(16u);
            bool flag = false;
            proto.bridge.ToJs_UpdateFromHandler* arena;
            try
            {
                if (ptr != null)
                {
                    arena = ConstructUpdateFromHandler(ptr);
                }
                else
                {
                    arena = null;
                }

                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete(ptr, 16u);
                }
            }

            *(int*)((nint)f + 184) = (int)arena;
        }

        return (proto.bridge.ToJs_UpdateFromHandler*)(*(int*)((nint)f + 184));
    }

    /// <summary>
    /// 65536 is bit 16 of the word at offset 276, paired with the slot at offset 192.
    /// </summary>
    internal static unsafe void MarkToJsInvokeKeyboardShortcutRootSet(proto.bridge.ToJs* f)
    {
        *(int*)((nint)f + 276) |= 65536;
    }

    /// <summary>
    /// The 20-byte block covers the presence word at offset 16 that the shortcut setters write (16
    /// plus 4 bytes).
    /// </summary>
    internal static unsafe proto.bridge.ToJs_InvokeKeyboardShortcut* GetOrCreateToJsInvokeKeyboardShortcut(proto.bridge.ToJs* f)
    {
        *(int*)((nint)f + 276) |= 65536;
        if (*(int*)((nint)f + 192) == 0)
        {
            proto.bridge.ToJs_InvokeKeyboardShortcut* ptr = (proto.bridge.ToJs_InvokeKeyboardShortcut*)@new(20u);
            bool flag = false;
            proto.bridge.ToJs_InvokeKeyboardShortcut* arena;
            try
            {
                if (ptr != null)
                {
                    arena = ConstructInvokeKeyboardShortcut(ptr);
                }
                else
                {
                    arena = null;
                }

                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete(ptr, 20u);
                }
            }

            *(int*)((nint)f + 192) = (int)arena;
        }

        return (proto.bridge.ToJs_InvokeKeyboardShortcut*)(*(int*)((nint)f + 192));
    }

    /// <summary>
    /// 262144 is bit 18 of the word at offset 276, paired with the slot at offset 200.
    /// </summary>
    internal static unsafe void MarkToJsFocusMessageRootSet(proto.bridge.ToJs* f)
    {
        *(int*)((nint)f + 276) |= 262144;
    }

    internal static unsafe proto.bridge.ToJs_FocusMessage* GetOrCreateToJsFocusMessage(proto.bridge.ToJs* f)
    {
        *(int*)((nint)f + 276) |= 262144;
        if (*(int*)((nint)f + 200) == 0)
        {
            proto.bridge.ToJs_FocusMessage* ptr = (proto.bridge.ToJs_FocusMessage*)@new(16u);
            bool flag = false;
            proto.bridge.ToJs_FocusMessage* arena;
            try
            {
                if (ptr != null)
                {
                    arena = ConstructFocusMessage(ptr);
                }
                else
                {
                    arena = null;
                }

                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete(ptr, 16u);
                }
            }

            *(int*)((nint)f + 200) = (int)arena;
        }

        return (proto.bridge.ToJs_FocusMessage*)(*(int*)((nint)f + 200));
    }

    /// <summary>
    /// 524288 is bit 19 of the word at offset 276, paired with the slot at offset 204.
    /// </summary>
    internal static unsafe void MarkToJsLinkedAccountRootSet(proto.bridge.ToJs* f)
    {
        *(int*)((nint)f + 276) |= 524288;
    }

    /// <summary>
    /// The 16-byte block covers the presence word at offset 12 that MarkToJsLinkedAccountSet
    /// writes.
    /// </summary>
    internal static unsafe proto.bridge.ToJs_UpdateLinkedAccountData* GetOrCreateToJsLinkedAccountData(proto.bridge.ToJs* f)
    {
        *(int*)((nint)f + 276) |= 524288;
        if (*(int*)((nint)f + 204) == 0)
        {
            proto.bridge.ToJs_UpdateLinkedAccountData* ptr = (proto.bridge.ToJs_UpdateLinkedAccountData*)@new(16u);
            bool flag = false;
            proto.bridge.ToJs_UpdateLinkedAccountData* arena;
            try
            {
                if (ptr != null)
                {
                    arena = ConstructUpdateLinkedAccountData(ptr);
                }
                else
                {
                    arena = null;
                }

                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete(ptr, 16u);
                }
            }

            *(int*)((nint)f + 204) = (int)arena;
        }

        return (proto.bridge.ToJs_UpdateLinkedAccountData*)(*(int*)((nint)f + 204));
    }

    /// <summary>
    /// Returns the pointer stored at offset 8, with no fallback.
    /// </summary>
    internal static unsafe std.NativeBufferBase* GetImportFileResponseIdHandle(proto.api.ImportFileResponse* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 8));
    }

    /// <summary>
    /// Falls back to offset 12 of DefaultImportFileResponse when the slot is zero.
    /// </summary>
    internal static unsafe proto.api.SyncerResponse* GetImportFileResponseSyncerResponseOrDefault(proto.api.ImportFileResponse* f)
    {
        uint field = (uint)(*(int*)((nint)f + 12));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultImportFileResponse + 12));
        }

        return (proto.api.SyncerResponse*)result;
    }

    /// <summary>
    /// Tests the byte at offset 21 for any nonzero value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsImportFileResponseSucceeded(proto.api.ImportFileResponse* f)
    {
        return *(sbyte*)((nint)f + 21) != 0;
    }

    internal static unsafe std.NativeBufferBase* GetImportFileResponseMessageHandle(proto.api.ImportFileResponse* f)
    {
        return (std.NativeBufferBase*)(*(int*)((nint)f + 16));
    }

    /// <summary>
    /// Reads the pointer at offset 60 with no default fallback, so a zero slot returns null.
    /// </summary>
    internal static unsafe syncer.Preferences* GetDatabasePreferences(syncer.Database* f)
    {
        return (syncer.Preferences*)(*(int*)((nint)f + 60));
    }

    /// <summary>
    /// Bit 1 at offset 12 pairs with the request slot at offset 4.
    /// </summary>
    internal static unsafe void MarkLoadDataRequestSet(proto.handlers.LoadData_Request* f)
    {
        *(int*)((nint)f + 12) |= 1;
    }

    /// <summary>
    /// Builds a 156-byte syncer request on first use and caches it at offset 4 of the handler
    /// request.
    /// </summary>
    internal static unsafe syncer.LoadData_Request* GetOrCreateLoadDataRequest(proto.handlers.LoadData_Request* f)
    {
        *(int*)((nint)f + 12) |= 1;
        if (*(int*)((nint)f + 4) == 0)
        {
            syncer.LoadData_Request* ptr = (syncer.LoadData_Request*)@new(156u);
            bool flag = false;
            syncer.LoadData_Request* arena;
            try
            {
                if (ptr != null)
                {
                    arena = ConstructLoadDataRequest(ptr);
                }
                else
                {
                    arena = null;
                }

                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete(ptr, 156u);
                }
            }

            *(int*)((nint)f + 4) = (int)arena;
        }

        return (syncer.LoadData_Request*)(*(int*)((nint)f + 4));
    }

    internal static unsafe void MarkLoadDataResponseSet(proto.handlers.LoadData_Response* f)
    {
        *(int*)((nint)f + 12) |= 1;
    }

    /// <summary>
    /// Read-only counterpart of GetOrCreateLoadDataResponse. It never sets the presence bit or
    /// allocates, and it falls back to offset 4 of DefaultLoadDataResponse.
    /// </summary>
    internal static unsafe syncer.LoadData_Response* GetLoadDataResponseOrDefault(proto.handlers.LoadData_Response* f)
    {
        uint field = (uint)(*(int*)((nint)f + 4));
        uint result;
        if (field != 0)
        {
            result = field;
        }
        else
        {
            result = (uint)(*(int*)((nint)DefaultLoadDataResponse + 4));
        }

        return (syncer.LoadData_Response*)result;
    }

    /// <summary>
    /// Builds a 108-byte syncer response on first use. Unlike GetLoadDataResponseOrDefault, it also
    /// marks the field present.
    /// </summary>
    internal static unsafe syncer.LoadData_Response* GetOrCreateLoadDataResponse(proto.handlers.LoadData_Response* f)
    {
        *(int*)((nint)f + 12) |= 1;
        if (*(int*)((nint)f + 4) == 0)
        {
            syncer.LoadData_Response* ptr = (syncer.LoadData_Response*)@new(108u);
            bool flag = false;
            syncer.LoadData_Response* arena;
            try
            {
                if (ptr != null)
                {
                    arena = ConstructLoadDataResponse(ptr);
                }
                else
                {
                    arena = null;
                }

                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    delete(ptr, 108u);
                }
            }

            *(int*)((nint)f + 4) = (int)arena;
        }

        return (syncer.LoadData_Response*)(*(int*)((nint)f + 4));
    }

    /// <summary>
    /// Writes the enum directly at offset 792, with no presence bit and no range check.
    /// </summary>
    internal static unsafe void SetChangesCachePolicy(syncer.Changes* f, syncer.Changes.CachePolicy cache_policy)
    {
        *(int*)((nint)f + 792) = (int)cache_policy;
    }

    /// <summary>
    /// Returns an address inside the object, not a stored pointer, so the Autocomplete lives only
    /// as long as the LocalIndexes does.
    /// </summary>
    internal static unsafe syncer.Autocomplete* GetLocalIndexesAutocomplete(syncer.LocalIndexes* f)
    {
        return (syncer.Autocomplete*)((nint)f + 48);
    }

    /// <summary>
    /// Dereferences once: the first 4 bytes of the reference hold the Type pointer.
    /// </summary>
    internal static unsafe syncer.Type* GetTypeFromPointerSlot(std.NativeTypeRef* f)
    {
        return (syncer.Type*)(*(int*)f);
    }

    internal static unsafe google.protobuf.Message* GetMessageFromPointerSlot(std.NativeMessageRef* f)
    {
        return (google.protobuf.Message*)(*(int*)f);
    }

    /// <summary>
    /// Same single dereference as GetMessageFromPointerSlot, because an iterator's current value is
    /// the pointer stored where it points.
    /// </summary>
    internal static unsafe google.protobuf.Message* GetMessageFromIteratorValue(std.NativeMessageRef* f)
    {
        return (google.protobuf.Message*)(*(int*)f);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreIteratorsEqual(google.protobuf.@internal.RepeatedPtrIterator* f, google.protobuf.@internal.RepeatedPtrIterator* x)
    {
        return *(int*)f != *(int*)x;
    }

    /// <summary>
    /// Moves the iterator by 4 bytes, one pointer slot, and returns the same iterator so calls can
    /// be chained.
    /// </summary>
    internal static unsafe google.protobuf.@internal.RepeatedPtrIterator* AdvanceIteratorByPointer(google.protobuf.@internal.RepeatedPtrIterator* f)
    {
        *(int*)f += 4;
        return f;
    }

    /// <summary>
    /// Both buffers use a small-buffer layout, with the length at offset 16 and the capacity at
    /// offset 20. When capacity is 16 or more, offset 0 holds a pointer to the bytes; otherwise the
    /// bytes sit inline at offset 0. For example, capacity 15 reads inline and capacity 31 follows
    /// the pointer.
    /// </summary>
    internal static unsafe uint FindString(std.NativeBufferBase* f, std.NativeBufferBase* _Right, uint _Off)
    {
        // Starts from the inline address and switches to the stored pointer only for large
        // capacities.
        sbyte* pattern = (sbyte*)_Right;
        if (16u <= (uint)(*(int*)((nint)_Right + 20)))
        {
            pattern = (sbyte*)(*(int*)_Right);
        }

        sbyte* data = (sbyte*)f;
        if (16u <= (uint)(*(int*)((nint)f + 20)))
        {
            data = (sbyte*)(*(int*)f);
        }

        // Passes the resolved data, its length, the start offset, the pattern and the pattern
        // length, and returns whatever FindInBuffer yields.
        return FindInBuffer(data, (uint)(*(int*)((nint)f + 16)), _Off, pattern, (uint)(*(int*)((nint)_Right + 16)));
    }

    /// <summary>
    /// Checks only the length field; capacity and contents are not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStringEmpty(std.NativeBufferBase* f)
    {
        return *(int*)((nint)f + 16) == 0;
    }

    /// <summary>
    /// Measures the NUL-terminated input and hands the length, without the terminator, to
    /// AssignChars. For "abc" the pointer stops after 3 bytes, giving 3.
    /// </summary>
    internal static unsafe std.NativeBufferBase* AssignCString(std.NativeBufferBase* f, sbyte* _Ptr)
    {
        sbyte* ptr = _Ptr;
        // The first byte is tested on its own, so an empty input skips the loop and gives length
        // 0.
        if (*_Ptr != 0)
        {
            do
            {
                ptr++;
            }
            while (*ptr != 0);
        }

        int length = (int)(ptr - _Ptr);
        return AssignChars(f, _Ptr, (uint)length);
    }

    /// <summary>
    /// Reinterprets the slot address itself; nothing is read or written.
    /// </summary>
    internal static unsafe google.protobuf.Message** CastToMessagePointerArray(std.NativeMessageSlot* f)
    {
        return (google.protobuf.Message**)f;
    }

    /// <summary>
    /// Returns the same slot address typed as an allocator pointer, without touching memory.
    /// </summary>
    internal static unsafe std.NativeMessageAllocator* CastToAppPointer(std.NativeMessageSlot* f)
    {
        return (std.NativeMessageAllocator*)f;
    }

    internal static unsafe syncer.Type** CastToTypePointerArray(std.NativeTypeSlot* f)
    {
        return (syncer.Type**)f;
    }

    internal static unsafe std.NativeTypeAllocator* CastToAprPointer(std.NativeTypeSlot* f)
    {
        return (std.NativeTypeAllocator*)f;
    }

    /// <summary>
    /// Same single dereference as GetTypeFromPointerSlot.
    /// </summary>
    internal static unsafe syncer.Type* GetTypeFromPointerValue(std.NativeTypeRef* f)
    {
        return (syncer.Type*)(*(int*)f);
    }

    internal static unsafe void ConstructAllocator(std.NativeAllocator* f, std.NativeState* _Al)
    {
    }

    /// <summary>
    /// The Alt variants do the same reinterpretations for const slots.
    /// </summary>
    internal static unsafe google.protobuf.Message** CastToMessagePointerArrayAlt(std.NativeConstMessageSlot* f)
    {
        return (google.protobuf.Message**)f;
    }

    internal static unsafe std.NativeMessageAllocator* CastToAppPointerAlt(std.NativeConstMessageSlot* f)
    {
        return (std.NativeMessageAllocator*)f;
    }

    internal static unsafe syncer.Type** CastToTypePointerArrayAlt(std.NativeConstTypeSlot* f)
    {
        return (syncer.Type**)f;
    }

    internal static unsafe std.NativeTypeAllocator* CastToAprPointerAlt(std.NativeConstTypeSlot* f)
    {
        return (std.NativeTypeAllocator*)f;
    }

    /// <summary>
    /// Reads the element count at offset 4 of the repeated field; the element array pointer is at
    /// offset 0.
    /// </summary>
    internal static unsafe int GetFieldCountFromJg(google.protobuf.RepeatedPtrFieldRef* f)
    {
        return *(int*)((nint)f + 4);
    }

    /// <summary>
    /// Copies the array base pointer into the caller's iterator and returns that iterator.
    /// </summary>
    internal static unsafe google.protobuf.@internal.RepeatedPtrIterator* GetRepeatedFirstElement(google.protobuf.RepeatedPtrFieldRef* f, google.protobuf.@internal.RepeatedPtrIterator* n)
    {
        *(int*)n = *(int*)f;
        return n;
    }

    /// <summary>
    /// End is base plus count times 4, one past the last pointer slot. For example, base 1000 and
    /// count 3 give 1012, reached after three AdvanceIteratorByPointer calls from the first
    /// element. A count of zero makes end equal to first.
    /// </summary>
    internal static unsafe google.protobuf.@internal.RepeatedPtrIterator* GetRepeatedEndElement(google.protobuf.RepeatedPtrFieldRef* f, google.protobuf.@internal.RepeatedPtrIterator* n)
    {
        *(int*)n = *(int*)((nint)f + 4) * 4 + *(int*)f;
        return n;
    }

    /// <summary>
    /// Reads the size at offset 4, the same layout GetFieldCountFromJg reads.
    /// </summary>
    internal static unsafe int GetRepeatedPtrFieldSize(google.protobuf.RepeatedEmailField* f)
    {
        return *(int*)((nint)f + 4);
    }

    /// <summary>
    /// Reinterprets the typed field as its base and forwards the index unchanged; no bounds check
    /// is done here.
    /// </summary>
    internal static unsafe proto.users.Email* GetEmailAtIndex(google.protobuf.RepeatedEmailField* f, int index)
    {
        return GetEmailElement((google.protobuf.@internal.RepeatedPtrFieldBase*)f, index);
    }

    /// <summary>
    /// Both Add helpers reinterpret the typed repeated field as its base and return the element
    /// pointer produced by the base helper.
    /// </summary>
    internal static unsafe syncer.LinkedAccountData* AddToLinkedAccountDataField(google.protobuf.RepeatedLinkedAccountDataField* f)
    {
        return AddLinkedAccountDataElement((google.protobuf.@internal.RepeatedPtrFieldBase*)f);
    }

    internal static unsafe syncer.LoadData_Request_BulkLoad* AddToBulkLoadField(google.protobuf.RepeatedBulkLoadField* f)
    {
        return AddBulkLoadElement((google.protobuf.@internal.RepeatedPtrFieldBase*)f);
    }
}
