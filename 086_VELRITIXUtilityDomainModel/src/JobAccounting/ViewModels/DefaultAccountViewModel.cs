/*
 * The Default account view type. It is valid only when the base checks pass and it has at least
 * one column, each a defined AccountColumnsTypes member.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.JobAccounting.Responses;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;

namespace VELRITIX.Utility.DomainModel.JobAccounting.ViewModels
{
    [DataContract(Name = "view")]
    public class DefaultAccountViewModel : AccountViewModel
    {
        public override AccountViewType ViewType => AccountViewType.Default;

        public override bool IsValidData()
        {
            if (!base.IsValidData())
            {
                return false;
            }

            // Null Columns and empty Columns are both rejected.
            if (Columns == null)
            {
                return false;
            }
            
            if (!Columns.Any())
            {
                return false;
            }

            // A single undefined value, such as a raw number with no named member, fails the whole
            // view.
            return Columns.All(c => Enum.IsDefined(typeof(AccountColumnsTypes), c));
        }
    }
}
