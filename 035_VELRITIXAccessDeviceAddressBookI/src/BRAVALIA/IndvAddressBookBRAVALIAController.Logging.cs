using System;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA;

public partial class IndvAddressBookBRAVALIAController
{
    /// <summary>
    /// The controller's logger, set by the static constructor; the parts read it as lazyLogger,
    /// Logger, Log() and GetLogger().
    /// </summary>
    private static readonly Lazy<ILogger<IndvAddressBookBRAVALIAController>> cv;

    private ILogger<IndvAddressBookBRAVALIAController> Log() => Logger;

    private ILogger<IndvAddressBookBRAVALIAController> GetLogger() => Logger;
}
