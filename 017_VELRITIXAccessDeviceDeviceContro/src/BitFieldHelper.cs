namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Tests and sets BitField flags in an integer field.
    /// </summary>
    public static class BitFieldHelper
    {
        public static bool IsBitSet(long field, BitField bit)
        {
            return (field & (long)bit) != 0;
        }

        public static void SetBitFlag(ref long field, BitField bit)
        {
            field |= (long)bit;
        }

        public static void ClearBitFlag(ref long field, BitField bit)
        {
            field &= ~(long)bit;
        }
    }
}
