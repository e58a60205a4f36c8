// Namespaces that files of the address book parts name in using lines only.
namespace VELRITIX.AccessDevice.AddressBookController.AddressBookUtils { }
namespace VELRITIX.AccessDevice.AddressBookController.Common { }
