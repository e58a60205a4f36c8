// Namespaces the test files name in `using` lines without using anything from them.
namespace VELRITIX.UnitTests.TestUtilities { }
