namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA;

public partial class IndvAddressBookBRAVALIAController
{
    /// <summary>
    /// The device service a login is made for; each has its own edit-restriction property.
    /// </summary>
    private enum LoginService
    {
        INDIVIDUAL_ADDRESS_BOOK,
        ONE_TOUCH_KEY
    }
}
