// Namespaces that files only name in using lines.
namespace OBROVIK.Manager.Rule.Factory.Abstract { }
