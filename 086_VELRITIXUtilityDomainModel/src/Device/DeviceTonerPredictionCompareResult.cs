/*
 * Holds the two lists of toner forecasts from a comparison. The constructor creates both empty and
 * the setters are private, so callers add to the lists but cannot replace them.
 */
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.Device
{
    public class DeviceTonerPredictionCompareResult
    {
        public DeviceTonerPredictionCompareResult()
        {
            NewPrediction = new List<DeviceTonerPrediction>();
            OldToners = new List<DeviceTonerPrediction>();
        }

        public List<DeviceTonerPrediction> NewPrediction { get; private set; }

        public List<DeviceTonerPrediction> OldToners { get; private set; }
    }
}
