namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController {
    using System;

    /// <summary>
    /// Identifies one upgrade result of a firmware: the device address, the firmware part and its
    /// position in the package. Two keys with the same values are equal.
    /// </summary>
    public sealed class FirmwareResultKey : IEquatable<FirmwareResultKey> {

        public FirmwareResultKey(String address, String type, Int32 index) {
            this.Address = address;
            this.Type = type;
            this.Index = index;
        }

        public String Address { get; }

        public String Type { get; }

        public Int32 Index { get; }

        public bool Equals(FirmwareResultKey other) {
            return other != null && this.Address == other.Address && this.Type == other.Type && this.Index == other.Index;
        }

        public override bool Equals(object obj) {
            return this.Equals(obj as FirmwareResultKey);
        }

        public override int GetHashCode() {
            return HashCode.Combine(this.Address, this.Type, this.Index);
        }

        public override string ToString() {
            return $"{this.Address}/{this.Type}/{this.Index}";
        }
    }
}
