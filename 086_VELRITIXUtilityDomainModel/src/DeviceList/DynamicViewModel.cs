/*
 * Filter-based view whose validity rests on its Constraint: a non-empty filter list, where each
 * filter names a defined column and condition and carries a non-null value that fits its column,
 * and no filter is repeated exactly.
 */
using OBROVIK.Utility.DomainModel.Search;

using System.Linq;
using System.Runtime.Serialization;


namespace VELRITIX.Utility.DomainModel.DeviceList;

[DataContract(Name = "view")]
public class DynamicViewModel : ViewModel
{
    [DataMember(Name = "constraint")]
    public Constraint Constraint { get; set; }
    public override ViewType ViewType => ViewType.Dynamic;

    public override bool IsValidData()
    {
        if (!base.IsValidData())
        {
            return false;
        }

        // A null Constraint, null Filters and an empty list all fail here, so the later checks can
        // enumerate Filters without null guards.
        if (Constraint?.Filters == null || !Constraint.Filters.Any())
        {
            return false;
        }

        // Check if property is valid
        if (Constraint.Filters.Any(c => !System.Enum.IsDefined(typeof(ColumnsTypes), c.Property)))
        {
            return false;
        }

        // Check if a condition is valid
        if (Constraint.Filters.Any(c => !System.Enum.IsDefined(typeof(Condition), c.Condition)))
        {
            return false;
        }

        // Check if value is valid
        if (Constraint.Filters.Any(c => c.Value == null))
        {
            return false;
        }

        // Check if value matches the column type
        if (!Constraint.Filters.All(c => ColumnTypesExtensions.IsValid(c.Property, c.Value)))
        {
            return false;
        }

        //Only one constraint on individual parameters
        foreach (var constraint in Constraint.Filters)
        {
            // Each filter is counted against the whole list, itself included. Two filters equal on
            // property, condition and value give a count of 2 and fail, while the same column with
            // another condition passes.
            if (Constraint.Filters.Count(c => c.Condition == constraint.Condition && c.Property == constraint.Property && c.Value == constraint.Value) > 1)
            {
                return false;
            }

        }

        return true;
    }
}
