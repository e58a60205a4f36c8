/*
 * Default view: valid only when the base name check passes and at least one column is chosen.
 */
using System.Linq;
using System.Runtime.Serialization;


namespace VELRITIX.Utility.DomainModel.DeviceList;

[DataContract(Name = "view")]
public class DefaultViewModel : ViewModel
{
    public override ViewType ViewType => ViewType.Default;

    public override bool IsValidData()
    {
        if (!base.IsValidData())
        {
            return false;
        }

        // Null or empty Columns return false, and a single value outside ColumnsTypes rejects the
        // whole list.
        if (Columns != null && Columns.Any())
        {
            // Validate that all columns are defined enum values
            return Columns.All(c => System.Enum.IsDefined(typeof(ColumnsTypes), c));
        }

        return false;
    }
}
