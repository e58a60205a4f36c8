// Namespaces that files of this part name in `using` lines without using anything from them.
namespace NetGW.Worker.EvriZa.Client { }
