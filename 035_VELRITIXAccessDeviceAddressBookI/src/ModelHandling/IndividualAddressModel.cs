/*
 * Carries a maximum and current count of individual addresses, field descriptions for name,
 * subname and sharing, per-destination maximums for e-mail, fax, FTP/SMB and IFax, and the list of
 * sharing type names.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.AddressBookController.Common;
using VELRITIX.Utility.DomainModel.Field;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling
{
    public class IndividualAddressModel
    {
        public int MaxIndivAddress { get; set; }
        public int CountIndivAddress { get; set; }
        public FieldDescription Name { get; set; }
        public FieldDescription Subname { get; set; }
        public FieldDescription Sharing { get; set; }
        public int MaxEmail { get; set; }
        public int MaxFax { get; set; }
        public int MaxFtpSmb { get; set; }
        public int MaxIFax { get; set; }
        public int FaxIndependent { get; set; }
        /// <summary>
        /// Null until assigned; nothing here fills it or checks Sharing against it.
        /// </summary>
        public List<string> AllSharingTypes { get; set; }
    }
}
