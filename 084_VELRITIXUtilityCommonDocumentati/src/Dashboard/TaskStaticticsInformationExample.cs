/*
 * Returns sample dashboard task statistics with five active tasks and ten scheduled tasks.
 */
using VELRITIX.Utility.DomainModel.Dashboard;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.Dashboard;

public sealed class TaskStaticticsInformationExample : IProvideExamples
{
    public object GetExamples()
    {
        return new TaskStaticticsInformation
        {
            ActiveTaskCount = 5,
            ScheduledTaskCount = 10,
        };
    }
}
