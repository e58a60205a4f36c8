/*
 * Deleted-devices view: reuses the default view's column validation unchanged and differs only in
 * the ViewType it reports.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList;

[DataContract(Name = "view")]
public class DeletedDevicesViewModel : DefaultViewModel
{
    public override ViewType ViewType => ViewType.DeletedDevices;

    public DeletedDevicesViewModel()
	{

    }
}
