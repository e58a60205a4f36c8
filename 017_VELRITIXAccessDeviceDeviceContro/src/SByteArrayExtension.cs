namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// The bytes of the signed byte arrays that context data holds.
    /// </summary>
    public static class SByteArrayExtension
    {
        public static byte[] ToByteArray(this sbyte[] data)
        {
            if (data == null)
            {
                return null;
            }
            byte[] bytes = new byte[data.Length];
            System.Buffer.BlockCopy(data, 0, bytes, 0, data.Length);
            return bytes;
        }
    }
}
