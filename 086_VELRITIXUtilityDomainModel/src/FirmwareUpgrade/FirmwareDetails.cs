/*
 * Carries a firmware version and category as a data contract whose members serialize under the
 * lower-case names version and category.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade
{
    [DataContract(Name = "firmwareDetails")]
    public class FirmwareDetails
    {
        #region Properties

        [DataMember(Name = "version")]
        public string Version { get; set; }

        [DataMember(Name = "category")]
        public string Category { get; set; }

        #endregion
    }
}
