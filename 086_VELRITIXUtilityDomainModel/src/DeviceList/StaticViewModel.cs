/*
 * Static view that lists its devices by id; it is valid only with a valid name and at least one
 * id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList;

[DataContract(Name = "view")]
public class StaticViewModel : ViewModel
{
    [DataMember(Name="deviceIds")]
    public IEnumerable<string> DeviceIds { get; set;  }
    public override ViewType ViewType => ViewType.Static;

    public override bool IsValidData()
    {
        if (!base.IsValidData())
        {
            return false;
        }
        
        // Only emptiness is checked; null or blank ids inside the list still pass.
        if (DeviceIds == null || !DeviceIds.Any())
        {
            return false;
        }

        return true;
    }
}
