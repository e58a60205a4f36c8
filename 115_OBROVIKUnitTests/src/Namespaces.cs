// Namespaces the test files name in `using` lines without using anything from them.
namespace OBROVIK.UnitTests.Utilities { }
namespace OBROVIK.UnitTests.SystemConfigurationService { }
namespace OBROVIK.Utility.DomainModel.Assembly { }
