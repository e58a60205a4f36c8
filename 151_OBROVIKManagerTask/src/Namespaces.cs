// Namespaces that files only name in using lines.
namespace OBROVIK.Manager.Task.Factory.Abstract { }
