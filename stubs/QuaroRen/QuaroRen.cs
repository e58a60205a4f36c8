// Stand-in for the native QuaroRen 3D device helper (a Windows-only library, not served here): only
// the members part 068's alert extractor calls. The native library is not present, so IsLoadable is
// false and the extractor decodes alerts by its own code mapping; the other members are never
// reached then and say so if called.
using System;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.QuaroRen
{
    /// <summary>
    /// Stands for the native 3D helper that fills <see cref="Device3DData"/> and decodes alert tips.
    /// </summary>
    public sealed class QuaroRen
    {
        private const string NotLoadable = "The native QuaroRen helper is not available on this machine.";

        /// <summary>
        /// Whether the native helper can be loaded: never here.
        /// </summary>
        public static bool IsLoadable => false;

        public void Load3DBasicData(string deviceId, string modelName, IDeviceController controller, Device3DData data, object options)
        {
            throw new PlatformNotSupportedException(NotLoadable);
        }

        public void CreateHandle(Device3DData data)
        {
            throw new PlatformNotSupportedException(NotLoadable);
        }

        public void UpdateAlertTable(Device3DData data, ArrayList alertRows)
        {
            throw new PlatformNotSupportedException(NotLoadable);
        }

        public int GetTipId(int index, Device3DData data)
        {
            throw new PlatformNotSupportedException(NotLoadable);
        }
    }
}
