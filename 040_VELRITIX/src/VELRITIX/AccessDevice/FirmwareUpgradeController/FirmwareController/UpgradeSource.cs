/*
 * Holds, unchanged, the location of an upgrade source and, when given, a username and password.
 * With the one-argument constructor both credentials stay null.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController {
    using System;

    public class UpgradeSource {

        private readonly String location;

        private readonly String username;

        private readonly String password;

        public UpgradeSource(String location) {
            this.location = location;
        }

        /// <summary>
        /// Chains to the location constructor first, then stores the credentials.
        /// </summary>
        public UpgradeSource(String location, String username, String password) : this(location) {
            this.username = username;
            this.password = password;
        }

        public String Location => this.location;

        public String Username => this.username;

        public String Password => this.password;
    }

}
