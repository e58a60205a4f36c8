/*
 * Describes one device to upgrade: its address, an id, a retry count and one parameter object per
 * protocol (FTP, TCP, SNMP, SOAP). The constructor builds all four parameter objects from the same
 * address, and the Address setter writes each new address into all four. Each parameter object can
 * be replaced on its own, but a later Address change overwrites the address on whatever objects
 * are then set.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController {
    using System;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;

    public class UpgradeTarget {

        private String address;

        /// <summary>
        /// Starts at 5 unless a caller sets Retries.
        /// </summary>
        private Int32 retries = 5;

        private FtpParams ftpParams;

        private TcpParams tcpParams;

        private SnmpParams snmpParams;

        private SoapParams soapParams;

        private String modelName;

        private String id;

        public UpgradeTarget(String address, String id) {
            this.Id = id;
            this.address = address;
            this.SnmpParams = new SnmpParams(address);
            this.TcpParams = new TcpParams(address);
            // Port 21 is the standard FTP control port; the other parameter objects receive only
            // the address.
            this.FtpParams = new FtpParams(address, 21);
            this.SoapParams = new SoapParams(address);
        }

        public String Address {
            get => this.address;
            // The field is updated first, then each protocol object in turn; if any of them has
            // been set to null, the write to it throws NullReferenceException and the objects
            // after it keep the old address.
            set {
                this.address = value;
                this.SnmpParams.Address = this.address;
                this.TcpParams.Address = this.address;
                this.FtpParams.Address = this.address;
                this.SoapParams.Address = this.address;
            }
        }

        public Int32 Retries {
            get => this.retries;
            set => this.retries = value;
        }

        /// <summary>
        /// Replacing this object does not change Address, so the new object's own address is kept
        /// until Address is set again.
        /// </summary>
        public FtpParams FtpParams {
            get => this.ftpParams;
            set => this.ftpParams = value;
        }

        public TcpParams TcpParams {
            get => this.tcpParams;
            set => this.tcpParams = value;
        }

        public SnmpParams SnmpParams {
            get => this.snmpParams;
            set => this.snmpParams = value;
        }

        public SoapParams SoapParams {
            get => this.soapParams;
            set => this.soapParams = value;
        }

        public String ModelName {
            get => this.modelName;
            set => this.modelName = value;
        }

        public String Id {
            get => this.id;
            set => this.id = value;
        }

    }
}
