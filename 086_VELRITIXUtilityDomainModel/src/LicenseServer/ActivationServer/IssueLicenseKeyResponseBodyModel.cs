/*
 * Issue-key response body: it inherits every member of the information response and adds only a
 * force flag, serialized as "ForceFlg"; being sealed, nothing derives further.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.LicenseServer.ActivationServer
{   
    /// <summary>
    ///  Class IssueLicenseKeyResponseBodyModel
    /// </summary>
    [DataContract(Name = "issueLicenseKeyResponseBodyModel")]
    public sealed class IssueLicenseKeyResponseBodyModel : GetInformationResponseBodyModel
    {
        private string _forceFlg;

        /// <summary>
        /// the license issue flag
        /// </summary>
        [DataMember(Name = "ForceFlg")]
        public string ForceFlg { get => _forceFlg; set => _forceFlg = value; }
    };
}
