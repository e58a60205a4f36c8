// Namespaces that files of the build only name in using lines; nothing is declared in them.
namespace NetGW.DataAccess.Data.Access.DataAccess.Device.Abstract { }
