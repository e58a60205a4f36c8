using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition;
using VELRITIX.Utility.DomainModel.Device;
using System;

namespace NetGW.Worker.EvriZa.Services.Counters
{
    /// <summary>
    /// Builds the counter request posted for a device. The base request carries the device's
    /// total count as the accounting print total and the device life counter (with the full
    /// colour total as its colour counter); device id and time are set by the caller.
    /// </summary>
    public abstract class PostCounterRequestConstructor
    {
        public virtual PostCountersRequest Construct(DeviceCountersGateway counters)
        {
            return new PostCountersRequest
            {
                AllCounterDetails = new AllCounterDetails
                {
                    AccountingCounter = new AccountingCounter
                    {
                        AccountingPrintTotalCounter = new AccountingPrintTotalCounter
                        {
                            Counter = LongToUInt32(counters.TotalTotal)
                        }
                    },
                    DeviceLifeCounter = new DeviceLifeCounter
                    {
                        counter = LongToUInt32(counters.TotalTotal),
                        color_counter = counters.TotalFullColorResult.HasValue ? LongToUInt32(counters.TotalFullColorResult) : (uint?)null
                    }
                }
            };
        }

        /// <summary>
        /// A null value gives 0; a negative or over-range value gives 0 and is logged.
        /// </summary>
        protected uint LongToUInt32(long? num)
        {
            try
            {
                return num.HasValue ? Convert.ToUInt32(num.Value) : 0;
            }
            catch (OverflowException ex)
            {
                IoC.Instance().Get<ILogger<PostCounterRequestConstructor>>()?.LogError(
                    $"LongToUInt32() overflow exception, value = {num}, ex [{ex}]");
                return 0;
            }
        }
    }
}
