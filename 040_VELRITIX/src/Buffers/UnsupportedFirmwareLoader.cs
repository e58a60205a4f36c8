/*
 * Implements FirmwareSource for sources that cannot be loaded: each of the three Load overloads
 * throws NotImplementedException. It stores a location and optional credentials, but only location
 * and username appear in the exception text.
 */
namespace Buffers {

    using System;
    using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
    using OBROVIK.Utility.Common.Contract;
    using OBROVIK.Utility.DomainModel.Object;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;

    internal class UnsupportedFirmwareLoader : FirmwareSource {
        private readonly String location;

        private readonly String username;

        private readonly String password;

        internal UnsupportedFirmwareLoader(String location) {
            this.location = location;
        }

        /// <summary>
        /// Chains to the one-argument constructor so location is set first; with that constructor
        /// alone, username stays null and the message is just the location.
        /// </summary>
        internal UnsupportedFirmwareLoader(String location, String username, String password) : this(location) {
            this.username = username;
            this.password = password;
        }

        /// <summary>
        /// The exception message joins location and username with no separators; the password is
        /// left out of the message text.
        /// </summary>
        public override Firmware Load() => throw new NotImplementedException(this.location + this.username);

        /// <summary>
        /// Throws with the same message text as the parameterless overload.
        /// </summary>
        public override Firmware Load(Firmware baseFirmware) => throw new NotImplementedException(this.location + this.username);

        public override Firmware Load(String model, String version) => throw new NotImplementedException(this.location + this.username);
    }
}
