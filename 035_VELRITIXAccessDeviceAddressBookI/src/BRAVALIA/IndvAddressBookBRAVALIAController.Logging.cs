using System;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA;

public partial class IndvAddressBookBRAVALIAController
{
    /// <summary>
    /// The controller's logger, static and lazily created, so every instance shares one logger. It is
    /// set by the static constructor; the parts read it as Logger.
    /// </summary>
    private static readonly Lazy<ILogger<IndvAddressBookBRAVALIAController>> lazyLogger;
}
