using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.LicenseServer.ActivationServer
{   
    /// <summary>
    ///  Class IssueLicenseKeyRequestBodyModel
    /// </summary>
    [DataContract(Name = "issueLicenseKeyRequestBodyModel")]
    public sealed class IssueLicenseKeyRequestBodyModel : LicenseKeyRequestBodyModel
    {
        /// <summary>
        /// ProductID, SysName and User come from LicenseKeyRequestBodyModel, so the issue request
        /// carries those three plus the two members below.
        /// </summary>
        private string _machineNo;
        /// <summary>
        /// Kept as a string, so the server's flag values pass through unchanged.
        /// </summary>
        private string _forceFlg;

        /// <summary>
        /// the license machine
        /// </summary>
        [DataMember(Name = "MachineNo")]
        public string MachineNo { get => _machineNo; set => _machineNo = value; }

        /// <summary>
        /// the license issue flag
        /// </summary>
        [DataMember(Name = "ForceFlg")]
        public string ForceFlg { get => _forceFlg; set => _forceFlg = value; }
    };
}
