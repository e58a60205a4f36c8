/*
 * Request contract carrying property values for several accounts plus a merge preference. IsValid
 * accepts any non-empty account list and checks neither the accounts' contents nor the preference.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Params
{
    [DataContract(Name = "multisetAccountsListParams")]
    public class MultisetAccountsListParams
    {
        [DataMember(Name = "accounts")]
        public List<UiAccountProp> Accounts { get; set; }

        [DataMember(Name = "mergePreference")]
        public MergePreference MergePreference { get; set; }

        public bool IsValid()
        {
            if (Accounts == null || !Accounts.Any())
                return false;

            return true;
        }
    }
}
