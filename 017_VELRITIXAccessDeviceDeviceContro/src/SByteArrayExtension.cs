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

        /// <summary>Each byte widened to a char (Latin-1).</summary>
        public static char[] ToCharArray(this byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            char[] chars = new char[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                chars[i] = (char)data[i];
            }
            return chars;
        }
    }
}
