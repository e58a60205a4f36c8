using System;
using System.Xml;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA;

public partial class IndvAddressBookBRAVALIAController
{
    #region Logging

    /// <summary>
    /// Logs the device services the controller was set up to talk to.
    /// </summary>
    private void SendServiceStartLogSOAP()
    {
        Logger.LogInformation("IndvAddressBookBRAVALIAController: address book service '{0}' (timeout {1}), one-touch key service '{2}' (timeout {3})",
            this.indvAddressBookService.Url, this.indvAddressBookService.Timeout, this.oneTouchService.Url, this.oneTouchService.Timeout);
    }

    #endregion

    #region Property map

    /// <summary>
    /// The device settings property map beside the program (Conf/device-settings-property-map.xml,
    /// as the analytics data collector reads it), loaded on first use.
    /// </summary>
    private static XmlDocument PropertyMapXML => propertyMapXml.Value;

    private static readonly Lazy<XmlDocument> propertyMapXml = new Lazy<XmlDocument>(() =>
    {
        var document = new XmlDocument();
        document.Load(System.IO.Path.Combine(AppContext.BaseDirectory, "Conf", "device-settings-property-map.xml"));
        return document;
    });

    #endregion
}
