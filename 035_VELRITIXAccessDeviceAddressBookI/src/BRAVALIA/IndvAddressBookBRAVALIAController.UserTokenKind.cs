namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA;

public partial class IndvAddressBookBRAVALIAController
{
    /// <summary>
    /// Which session token the controller asks the device for.
    /// </summary>
    private enum UserTokenKind
    {
        Default
    }
}
