using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.LicenseServer.ActivationServer
{   
    /// <summary>
    ///  Class LicenseKeyRequestBodyModel
    /// </summary>
    [DataContract(Name = "licenseKeyRequestBodyModel")]
    public class LicenseKeyRequestBodyModel
    {
        /// <summary>
        /// Base request carrying the product, owner and account. IssueLicenseKeyRequestBodyModel
        /// extends it, so a change here reaches both contracts.
        /// </summary>
        private string _productID;
        private string _sysName;
        private string _user;

        /// <summary>
        /// the ID of the product
        /// </summary>
        [DataMember(Name= "ProductID")]
        public string ProductID { get => _productID; set => _productID = value; }

        /// <summary>
        /// the name of the license owner
        /// </summary>
        [DataMember(Name= "SysName")]
        public string SysName { get => _sysName; set => _sysName = value; }

        /// <summary>
        /// the user name of the license account
        /// </summary>
        [DataMember(Name= "User")]
        public string User { get => _user; set => _user = value; }

    };
}
