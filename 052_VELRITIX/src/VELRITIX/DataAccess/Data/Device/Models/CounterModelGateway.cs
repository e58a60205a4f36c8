/*
 * Adds an integer Id and a ValueUpdated timestamp to the inherited gateway counter data.
 */
using System;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.DataAccess.Data.Device.Models
{
    public class CounterModelGateway : DeviceCountersGateway
    {
        public int Id { get; set; }
        public DateTime ValueUpdated { get; set; }
        
    }
}
