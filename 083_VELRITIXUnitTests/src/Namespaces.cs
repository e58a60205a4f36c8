// Namespaces the test files name in `using` lines without using anything from them.
namespace VELRITIX.UnitTests.TestUtilities { }
namespace VELRITIX.UnitTests.Helpers { }
namespace VELRITIX.UnitTests.Fakes { }
namespace OBROVIK.Utility.TestUtill { }
namespace OBROVIK.Utility.DomainModel.Notifications.Service.User.Enum { }
namespace OBROVIK.Utility.DomainModel.Notifications.Service.User.Serialization { }
namespace OBROVIK.Utility.DomainModel.Paging { }
