public class DeviceVersion
{
    unsafe private proto.api.DeviceVersion* device_template_;
    static volatile DeviceVersion sInstance;

    /// <summary>
    /// Returns whatever sInstance currently holds, which may be null.
    /// </summary>
    public static DeviceVersion Instance() {
        return sInstance;
    }

    /// <summary>
    /// Builds the 56-byte template once for the process. The build number goes through
    /// SetDeviceVersionValue; the three strings are kept as the template's own zero-terminated
    /// UTF-8 copies, pointed to from offsets 8, 28 and 36 with presence bits 8, 16 and 32.
    /// </summary>
    public static unsafe void Init(string version, int buildNumber, string osVersion, string makeAndModel) {
        DeviceVersion instance = new DeviceVersion();
        proto.api.DeviceVersion* template = (proto.api.DeviceVersion*)System.Runtime.InteropServices.Marshal.AllocHGlobal(56);
        for (int i = 0; i < 56; i++) {
            *((byte*)template + i) = 0;
        }
        Module1.SetDeviceVersionValue(template, buildNumber);
        Module1.SetDeviceFlagEight(template);
        *(sbyte**)((byte*)template + 8) = CopyString(version);
        Module1.SetDeviceFlagSixteen(template);
        *(sbyte**)((byte*)template + 28) = CopyString(osVersion);
        Module1.SetDeviceFlagThirtyTwo(template);
        *(sbyte**)((byte*)template + 36) = CopyString(makeAndModel);
        instance.device_template_ = template;
        sInstance = instance;
    }

    /// <summary>
    /// Copies the template into version. The strings stay owned by the template.
    /// </summary>
    public unsafe void GetDeviceVersion(proto.api.DeviceVersion* version) {
        System.Buffer.MemoryCopy(device_template_, version, 56, 56);
    }

    static unsafe sbyte* CopyString(string value) {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value ?? "");
        byte* copy = (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(bytes.Length + 1);
        System.Runtime.InteropServices.Marshal.Copy(bytes, 0, (System.IntPtr)copy, bytes.Length);
        copy[bytes.Length] = 0;
        return (sbyte*)copy;
    }
}
