/*
 * Builds a sample custom folder with id 1 and parent folder 0. It holds two views of different
 * subtypes, a default one and a static one.
 */
using VELRITIX.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.DeviceList;

public sealed class FolderModelExample : IProvideExamples
{
    public object GetExamples()
    {
        return new FolderModel
        {
            Id = 1,
            CustomView = true,
            Name = "Custom folder",
            ParentFolder = 0,
            Views = new List<ViewModel>()
            {
                new DefaultViewModel()
                {
                    // Views is typed as the ViewModel base class, so the list can mix subclasses.
                    // ViewModelsExample returns the same pair of views.
                    Id = 1,
                    Name = "Custom view1",
                },
                new StaticViewModel()
                {
                    Id = 2,
                    Name = "Custom view2",
                },
            },
        };
    }
}
