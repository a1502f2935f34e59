// Stand-ins for the native sync engine's types that the bridge (msclr) names: the engine
// cannot be had, so each is an opaque unsafe struct; sizes only where the bridge's offsets or allocations need them.
public unsafe struct API {
}
public unsafe struct AllocatorTag {
}
public unsafe struct CLRLogChannel {
}
public enum Device_Type {
}
public unsafe struct FileLogChannel {
}
public unsafe struct HttpRequest {
}
public unsafe struct Lock {
}
public unsafe struct LogStream {
}
public unsafe struct Message {
}
public unsafe struct Mutex {
}
public unsafe struct NativeHandle {
}
public unsafe struct NativeState {
}
public unsafe struct WindowsAPI {
}
public unsafe struct _Container_base0 {
}
public unsafe struct _Container_base12 {
}
public unsafe struct _Iterator_base0 {
}
public unsafe struct _Iterator_base12 {
}
public unsafe struct _Mbstatet {
}
/// <summary>
/// Empty here, unlike the Windows CONDITION_VARIABLE, which holds one pointer-sized field.
/// </summary>
public unsafe struct _RTL_CONDITION_VARIABLE {
}
/// <summary>
/// Empty here, unlike the Windows CRITICAL_SECTION, which holds a debug-info pointer, lock and
/// recursion counts, the owning thread, a lock semaphore and a spin count.
/// </summary>
public unsafe struct _RTL_CRITICAL_SECTION {
}
public unsafe struct _Ref_count_base {
}
public unsafe struct __std_exception_data {
}
public unsafe struct _iobuf {
}
public unsafe struct _s__ThrowInfo {
}
public unsafe struct _variant_t {
}
namespace a {
  public unsafe struct NativeLogAe {
  }
  public unsafe struct NativeLogAot {
  }
  public unsafe struct NativeLogAou {
  }
  public unsafe struct NativeLogAox {
  }
  public unsafe struct NativeLogAoz {
  }
  public unsafe struct NativeLogApb {
  }
  public unsafe struct NativeLogIk {
  }
}
public unsafe struct acu {
}
public unsafe struct adl {
}
public unsafe struct ads {
}
public unsafe struct adt {
}
public unsafe struct adu {
}
public unsafe struct adv {
}
public unsafe struct adx {
}
public unsafe struct filebuf {
  /// <summary>
  /// MSVC's basic_filebuf declares _Newfl, _Openfl and _Closefl. Only _Openfl is kept here, so it
  /// is 0 instead of 1.
  /// </summary>
  public enum _Initfl { _Openfl }
}
public unsafe struct aeb {
}
public unsafe struct aec {
}
public unsafe struct aed {
}
public unsafe struct aee {
}
public unsafe struct aen {
}
namespace CrtImplementationDetails {
  public unsafe struct LanguageSupport {
  }
  public enum Progress { NotStarted }
}
public unsafe struct ba {
}
public unsafe struct bf {
}
public unsafe struct bg {
}
public unsafe struct dd {
}
public unsafe struct dh {
}
public unsafe struct stringbuf {
}
public unsafe struct dy {
}
public unsafe struct eg {
}
public unsafe struct eh {
}
public unsafe struct ek {
}
public unsafe struct el {
}
public unsafe struct eo {
}
public unsafe struct ep {
  public unsafe struct _Bxty {
  }
}
public unsafe struct ex {
}
namespace google {
  namespace protobuf {
    namespace @internal {
      public unsafe struct ArrayIterator {
      }
      public unsafe struct RepeatedPtrFieldBase {
      }
      public unsafe struct RepeatedPtrIterator {
      }
      public unsafe struct apn {
      }
      public unsafe struct apu {
      }
    }
    public unsafe struct Message {
    }
    public unsafe struct MessageLite {
    }
    public unsafe struct RepeatedBulkLoadField {
    }
    public unsafe struct RepeatedEmailField {
    }
    public unsafe struct RepeatedLinkedAccountDataField {
    }
    public unsafe struct RepeatedPtrFieldHolder {
    }
    public unsafe struct RepeatedPtrFieldRef {
    }
    namespace io {
      public unsafe struct OstreamOutputStream {
      }
      public unsafe struct ZeroCopyOutputStream {
      }
    }
  }
}
public unsafe struct il {
}
namespace leveldb {
  public unsafe struct Slice {
  }
  public unsafe struct Status {
  }
}
namespace proto {
  namespace api {
    public unsafe struct DeviceVersion {
    }
    public unsafe struct ImportFileResponse {
    }
    public unsafe struct ObjectRequest {
    }
    public unsafe struct SyncerResponse {
    }
  }
  namespace bridge {
    public enum ExportFileType {
    }
    public unsafe struct FromJs {
    }
    public unsafe struct FromJsResponse {
    }
    public unsafe struct FromJsResponse_ExportToFile {
    }
    public unsafe struct FromJsResponse_ImportFile {
    }
    public unsafe struct FromJsResponse_PrintDocument {
    }
    public unsafe struct FromJs_DownloadFile {
    }
    public unsafe struct FromJs_ExportToFile {
    }
    public unsafe struct FromJs_ImportFile {
    }
    public unsafe struct FromJs_LocalHistoryStateChange {
    }
    public enum FromJs_Op {
    }
    public unsafe struct FromJs_OpenLink {
    }
    public unsafe struct FromJs_OpenObjectInNewWindow {
    }
    public unsafe struct FromJs_PrintDocument {
    }
    public unsafe struct FromJs_SendPresence {
    }
    public unsafe struct FromJs_SendTransientSections {
    }
    public unsafe struct FromJs_SetActiveDocumentEditor {
    }
    public unsafe struct FromJs_SetForegroundObject {
    }
    public unsafe struct FromJs_SetOpenMoleObjectIds {
    }
    public unsafe struct FromJs_SwitchAccount {
    }
    public unsafe struct ToJs {
    }
    public unsafe struct ToJs_FocusMessage {
    }
    public unsafe struct ToJs_InvokeKeyboardShortcut {
    }
    public unsafe struct ToJs_OpenChatMole {
    }
    public unsafe struct ToJs_UpdateFromHandler {
    }
    public unsafe struct ToJs_UpdateFromNetwork {
    }
    public unsafe struct ToJs_UpdateLinkedAccountData {
    }
    public unsafe struct ToJs_UpdateUnsavedChanges {
    }
  }
  namespace handlers {
    public unsafe struct GetElementFrame_Request {
    }
    public unsafe struct GetElementFrame_Response {
    }
    public enum Handler {
    }
    public unsafe struct LoadData_Request {
    }
    public unsafe struct LoadData_Response {
    }
  }
  namespace http {
    public enum Device_Type {
    }
  }
  namespace rollouts {
    public unsafe struct RolloutState {
    }
  }
  namespace section {
    public unsafe struct Section_Type {
    }
  }
  namespace users {
    public unsafe struct Email {
    }
  }
}
namespace std {
  public unsafe struct AllocatorTag {
  }
  public unsafe struct BufferHeader {
  }
  public unsafe struct ChildSlot {
  }
  public unsafe struct ChildSlotAllocator {
  }
  public unsafe struct CompressedPair {
  }
  public unsafe struct EmptyHandle {
  }
  public unsafe struct HeadSlot {
  }
  public unsafe struct HeadSlotAllocator {
  }
  public unsafe struct IteratorBase {
  }
  public unsafe struct LinkSlot {
  }
  public unsafe struct LinkSlotAllocator {
  }
  public unsafe struct ListContainer {
  }
  public unsafe struct ListNode {
  }
  public unsafe struct LogChannelHolder {
  }
  public unsafe struct LogChannelRef {
  }
  public unsafe struct NativeAllocator {
  }
  public unsafe struct NativeBufferBase {
  }
  public unsafe struct NativeCharBuffer {
  }
  public unsafe struct NativeCharPointer {
  }
  public unsafe struct NativeCharRange {
  }
  public unsafe struct NativeCharView {
  }
  public unsafe struct NativeConstMessageSlot {
  }
  public unsafe struct NativeConstTypeSlot {
  }
  public unsafe struct NativeMessageAllocator {
  }
  public unsafe struct NativeMessageRef {
  }
  public unsafe struct NativeMessageSlot {
  }
  public unsafe struct NativeSbyteBuffer {
  }
  public unsafe struct NativeSbytePointer {
  }
  public unsafe struct NativeSbyteRange {
  }
  public unsafe struct NativeSbyteView {
  }
  public unsafe struct NativeState {
  }
  public unsafe struct NativeTypeAllocator {
  }
  public unsafe struct NativeTypeRef {
  }
  public unsafe struct NativeTypeSlot {
  }
  public unsafe struct NodeBase {
  }
  public unsafe struct NodeHandle {
  }
  public unsafe struct NodeHandleBase {
  }
  public unsafe struct NodeIterator {
  }
  public unsafe struct NodeSlot {
  }
  public unsafe struct NodeSlotAllocator {
  }
  public unsafe struct NodeTagA {
  }
  public unsafe struct NodeTagB {
  }
  public unsafe struct ParentSlot {
  }
  public unsafe struct ParentSlotAllocator {
  }
  public unsafe struct RootSlot {
  }
  public unsafe struct RootSlotAllocator {
  }
  public unsafe struct TailSlot {
  }
  public unsafe struct TailSlotAllocator {
  }
  public unsafe struct TreeBase {
  }
  public unsafe struct _Fac_node {
  }
  public unsafe struct _Fac_tidy_reg_t {
  }
  public unsafe struct _Facet_base {
  }
  public unsafe struct _Lockit {
  }
  public unsafe struct _Ref_count_base {
  }
  public unsafe struct _Zero_then_variadic_args_t {
  }
  public unsafe struct aa {
    public unsafe struct __l2 {
      public unsafe struct ade {
      }
    }
  }
  public unsafe struct aps {
  }
  public unsafe struct apt {
  }
  public unsafe struct bl {
  }
  public unsafe struct codecvt_base {
  }
  public unsafe struct codecvt {
  }
  public unsafe struct istream {
  }
  public unsafe struct ostream {
    public unsafe struct sentry {
    }
  }
  public unsafe struct streambuf {
  }
  public unsafe struct ios {
  }
  public unsafe struct ep {
  }
  public unsafe struct ios_base {
  }
  public unsafe struct locale {
    public unsafe struct _Locimp {
    }
    public unsafe struct facet {
    }
    public unsafe struct id {
    }
  }
}
namespace syncer {
  namespace @internal {
    public unsafe struct LogStream {
    }
    public unsafe struct LogStreamLine {
    }
  }
  public unsafe struct API {
  }
  public unsafe struct Application {
  }
  public unsafe struct Autocomplete {
  }
  public unsafe struct CallHandler_Request {
  }
  public unsafe struct CallHandler_Response {
  }
  public unsafe struct Changes {
    public enum CachePolicy {
    }
    public unsafe struct Source {
    }
  }
  public unsafe struct ChangesData {
  }
  public unsafe struct Database {
  }
  public unsafe struct Delegate {
  }
  public unsafe struct Document {
  }
  public unsafe struct Handlers {
  }
  public unsafe struct Host {
  }
  public unsafe struct InitOptions {
  }
  public unsafe struct InitOptions_Environment {
  }
  public enum InitOptions_Environment_Type {
  }
  public unsafe struct LinkedAccountData {
  }
  public unsafe struct LoadData_Request {
  }
  public unsafe struct LoadData_Request_BulkLoad {
  }
  public enum LoadData_Request_BulkLoad_Type {
  }
  public unsafe struct LoadData_Request_CellSectionLoad {
  }
  public unsafe struct LoadData_Response {
  }
  public unsafe struct LocalIndexes {
  }
  public unsafe struct Log {
    public unsafe struct Channel {
    }
  }
  public unsafe struct LogMessage {
  }
  public unsafe struct Message {
  }
  public unsafe struct Message_File {
  }
  public unsafe struct Notification {
  }
  public unsafe struct Payload {
  }
  public unsafe struct Preferences {
  }
  public unsafe struct Presence {
  }
  public unsafe struct Section {
  }
  public unsafe struct Session {
  }
  public unsafe struct Source_Type {
  }
  public unsafe struct Thread {
  }
  public unsafe struct Type {
  }
  public unsafe struct UnsavedChanges {
  }
  public unsafe struct UrlPrefixes {
  }
  public unsafe struct User {
  }
  public unsafe struct UserPresence {
  }
  public unsafe struct User_CompanyData {
  }
}
/// <summary>
/// Empty here, unlike the Windows VARIANT: a type tag, three reserved words and a value union, 16
/// bytes on x86 and 24 on x64.
/// </summary>
public unsafe struct tagVARIANT {
}
public unsafe struct type_info {
}
public enum LogLevel {
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
public unsafe struct _GUID {
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
public unsafe struct _FILETIME {
}
/// <summary>
/// Empty here, unlike the Windows EXCEPTION_POINTERS, which holds pointers to the exception record
/// and to the processor context.
/// </summary>
public unsafe struct _EXCEPTION_POINTERS {
}
public enum __scrt_native_startup_state {
  /// <summary>
  /// The MSVC startup code's enum also has initializing and initialized after this value.
  /// </summary>
  uninitialized
}
