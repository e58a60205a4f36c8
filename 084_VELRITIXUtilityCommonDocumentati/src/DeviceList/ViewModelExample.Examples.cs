using VELRITIX.Utility.DomainModel.DeviceList;

namespace VELRITIX.Utility.Common.DocumentationExamples.DeviceList;

/// <summary>
/// Documentation sample of a single custom view.
/// </summary>
public sealed partial class ViewModelExample
{
    public object GetExamples()
    {
        return new DefaultViewModel()
        {
            Id = 1,
            Name = "Custom view1",
        };
    }
}
