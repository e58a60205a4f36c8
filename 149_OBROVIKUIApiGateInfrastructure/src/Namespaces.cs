// Namespaces that files name in using lines only.
namespace OBROVIK.UI.ApiGate.Infrastructure.Extension { }
