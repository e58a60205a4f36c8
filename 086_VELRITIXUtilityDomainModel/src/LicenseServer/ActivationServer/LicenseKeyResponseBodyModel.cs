using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.LicenseServer.ActivationServer
{   
    /// <summary>
    ///  Class LicenseKeyResponseBodyModel
    /// </summary>
    public sealed class LicenseKeyResponseBodyModel
    {
        /// <summary>
        /// This class has no DataContract attribute and does not derive from
        /// GetInformationResponseBodyModel. Members added there do not appear here, so keep the two
        /// in step by hand.
        /// </summary>
        private string _productID;
        private string _sysName;
        private string _user;
        private string _actFnCode;
        private string _actFnName;
        private string _machineNo;
        private string _licenseKey;
        private string _issueDate;
        private string _issueFlg;

        /// <summary>
        /// the ID of the product
        /// </summary>
        [DataMember(Name = "ProductID")]
        public string ProductID { get => _productID; set => _productID = value; }

        /// <summary>
        /// the name of the license owner
        /// </summary>
        [DataMember(Name = "SysName")]
        public string SysName { get => _sysName; set => _sysName = value; }

        /// <summary>
        /// the user name of the license account
        /// </summary>
        [DataMember(Name = "User")]
        public string User { get => _user; set => _user = value; }

        /// <summary>
        /// the feature number of the license
        /// </summary>
        [DataMember(Name = "ActFnCode")]
        public string ActFnCode { get => _actFnCode; set => _actFnCode = value; }

        /// <summary>
        /// the feature name of the license
        /// </summary>
        [DataMember(Name = "ActFnName")]
        public string ActFnName { get => _actFnName; set => _actFnName = value; }

        /// <summary>
        /// the license machine
        /// </summary>
        [DataMember(Name = "MachineNo")]
        public string MachineNo { get => _machineNo; set => _machineNo = value; }

        /// <summary>
        /// the license key for activation
        /// </summary>
        [DataMember(Name = "LicenseKey")]
        public string LicenseKey { get => _licenseKey; set => _licenseKey = value; }

        /// <summary>
        /// the issued date of the license key
        /// </summary>
        [DataMember(Name = "IssueDate")]
        public string IssueDate { get => _issueDate; set => _issueDate = value; }

        /// <summary>
        /// the issue flag that whether the another valid license exists or not
        /// </summary>
        [DataMember(Name = "IssueFlg")]
        public string IssueFlg { get => _issueFlg; set => _issueFlg = value; }

    };
}
