// Namespaces the test files name in `using` lines without using anything from them.
namespace OBROVIK.UnitTests.Core.ExtensionsTests { }
namespace OBROVIK.UnitTests.Core.Mocks { }
namespace OBROVIK.UnitTests.Core.Factories { }
