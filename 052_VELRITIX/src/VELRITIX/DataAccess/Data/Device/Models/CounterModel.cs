/*
 * Adds an integer Id to the inherited device counter data.
 */
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.DataAccess.Data.Device.Models
{
    public class CounterModel : DeviceCounters
    {
        public int Id { get; set; }
    }
}
