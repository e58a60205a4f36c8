/*
 * Returns an array typed as the ViewModel base class that holds a default view and a static view
 * with ids 1 and 2, the same pair that FolderModelExample places in its folder.
 */
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.UiModel.Enums;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.DeviceList;

public sealed class ViewModelsExample : IProvideExamples
{
    public object GetExamples()
    {
        return new ViewModel[]
        {
            new DefaultViewModel()
            {
                Id = 1,
                Name = "Custom view1",
            },
            new StaticViewModel()
            {
                Id = 2,
                Name = "Custom view2",
            },
        };
    }
}
