using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA;

public partial class IndvAddressBookBRAVALIAController
{
    // Other names the parts of this controller read its model settings and its individual
    // address book service under.

    private AddressBookIndividualModel cr => this.kmAddressBookMod;

    private AddressBookIndividualService cy => this.indvAddressBookService;

    private AddressBookIndividualService ev => this.indvAddressBookService;

    private AddressBookIndividualService indvAddressService => this.indvAddressBookService;
}
