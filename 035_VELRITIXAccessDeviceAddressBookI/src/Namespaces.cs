// Namespaces that files of this part name in using lines only.
namespace VELRITIX.AccessDevice.AddressBookIndividualController.IndvValueConverter { }
namespace VELRITIX.AccessDevice.AddressBookIndividualController.UtilityClass { }
namespace VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling.KmModel { }
namespace VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling.Management { }
namespace VELRITIX.AccessDevice.DeviceController.Core.Client.Models { }
namespace VELRITIX.AccessDevice.DeviceController.Addressbook { }
namespace VELRITIX.AccessDevice.DeviceController.Authentication { }
