using System;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade
{
    /// <summary>
    /// Identifies one firmware part of one device in the results of a firmware upgrade; usable as a
    /// dictionary key.
    /// </summary>
    public sealed class FirmwareResultKey : IEquatable<FirmwareResultKey>
    {
        public FirmwareResultKey(string address, string firmwareType, int index)
        {
            Address = address;
            FirmwareType = firmwareType;
            Index = index;
        }

        /// <summary>
        /// Address of the device being upgraded.
        /// </summary>
        public string Address { get; }

        /// <summary>
        /// The firmware part, as named by the upgrader (for example a cassette or card reader).
        /// </summary>
        public string FirmwareType { get; }

        /// <summary>
        /// Position of the part in the upgrade.
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// Two keys are equal when address, firmware part and position are equal.
        /// </summary>
        public bool Equals(FirmwareResultKey other)
        {
            return other != null
                && string.Equals(Address, other.Address, StringComparison.Ordinal)
                && string.Equals(FirmwareType, other.FirmwareType, StringComparison.Ordinal)
                && Index == other.Index;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as FirmwareResultKey);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Address, FirmwareType, Index);
        }

        public override string ToString()
        {
            return $"{Address}/{FirmwareType}/{Index}";
        }
    }
}
