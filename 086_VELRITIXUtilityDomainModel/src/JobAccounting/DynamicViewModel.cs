/*
 * An account view described by a Constraint of column filters. It reports the Dynamic view type
 * and, after the base AccountViewModel checks pass, accepts the view only when every filter is
 * complete, uses defined enum values, has a value valid for its column, and appears once.
 */
using System;
using VELRITIX.Utility.DomainModel.JobAccounting.Responses;
using System.Linq;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using OBROVIK.Utility.DomainModel.Search;

namespace VELRITIX.Utility.DomainModel.JobAccounting
{
    [DataContract(Name = "view")]
    public class DynamicViewModel : AccountViewModel
    {
        public override AccountViewType ViewType => AccountViewType.Dynamic;

        [DataMember(Name = "constraint")]
        public Constraint Constraint { get; set; }

        public override bool IsValidData()
        {
            if (!base.IsValidData())
            {
                return false;
            }

            // A null Constraint, null Filters or an empty sequence all fail, so later steps can
            // enumerate Filters freely.
            if (Constraint?.Filters == null || !Constraint.Filters.Any())
            {
                return false;
            }

            // Enum.IsDefined rejects numeric values that fit the enum type but match no named
            // member.
            if (Constraint.Filters.Any(c => !Enum.IsDefined(typeof(AccountColumnsTypes), c.Property)))
            {
                return false;
            }

            if (Constraint.Filters.Any(c => !Enum.IsDefined(typeof(Condition), c.Condition)))
            {
                return false;
            }
            
            // This null check runs before the IsValid step, so IsValid never receives a null
            // value.
            if (Constraint.Filters.Any(c => c.Value == null))
            {
                return false;
            }

            if (!Constraint.Filters.All(c => c.Property.IsValid(c.Value)))
            {
                return false;
            }

            foreach (var filter in Constraint.Filters)
            {
                var condition = filter.Condition;
                var property = filter.Property;
                var value = filter.Value;
                //the same filter can't be used 2 times
                if (Constraint.Filters.Count(c => c.Condition == condition && c.Property == property && c.Value == value) > 1)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
