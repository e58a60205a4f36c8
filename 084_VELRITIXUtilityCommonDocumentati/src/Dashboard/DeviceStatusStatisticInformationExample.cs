/*
 * Returns sample dashboard status counts in which Ready is 10 and every other counter is 0.
 */
using VELRITIX.Utility.DomainModel.Dashboard;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.Dashboard;

public class DeviceStatusStatisticInformationExample : IProvideExamples
{
    public object GetExamples()
    {
        // All thirteen counters are set explicitly, including the zeros, so each of them shows a
        // value in the sample.
        return new DeviceStatusStatisticInformation
        {
            PaperJam = 0,
            CoverOpen = 0,
            AddToner = 0,
            AddPaper = 0,
            Offline = 0,
            NeedsAttention = 0,
            LowToner = 0,
            LowPaper = 0,
            Ready = 10,
            Printing = 0,
            CallForService = 0,
            NotConnected = 0,
            DeepSleep = 0,
        };
    }
}
