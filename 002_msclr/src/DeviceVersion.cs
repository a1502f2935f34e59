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
}
