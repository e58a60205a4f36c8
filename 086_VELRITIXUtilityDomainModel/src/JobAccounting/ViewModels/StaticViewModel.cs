/*
 * The Static account view type, built from an explicit list of account id strings. It is valid
 * when the base checks pass and at least one id is present.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.JobAccounting.Responses;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;

namespace VELRITIX.Utility.DomainModel.JobAccounting.ViewModels
{
    [DataContract(Name = "view")]
    public class StaticViewModel : AccountViewModel
    {
        [DataMember(Name = "accountIds")]
        public IEnumerable<string> AccountsIds { get; set; }

        public override AccountViewType ViewType => AccountViewType.Static;

        public override bool IsValidData()
        {
            if (!base.IsValidData())
            {
                return false;
            }

            // Both a null list and an empty list fail. A list such as ["a"] passes once the base
            // checks succeed.
            if (AccountsIds == null)
            {
                return false;
            }

            if (!AccountsIds.Any())
            {
                return false;
            }

            return true;
        }
    }
}
