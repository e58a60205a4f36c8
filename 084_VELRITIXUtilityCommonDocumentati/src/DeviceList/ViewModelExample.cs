using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.UiModel.Enums;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.DeviceList;

public sealed partial class ViewModelExample : IProvideExamples
{
}
