/*
 * Converts proxy account lists. Whenever an account is read, its password is kept in the form
 * produced by EncryptionDesHelper.Protect, whether the account was parsed from XML in
 * CreateModelFrom or taken from a device result in GetPropertyModeifyModel. Before a set,
 * CreateSetValueModeifyModel applies Unprotect to every model's password in place, so the list
 * passed in is itself changed.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;
using System.Xml;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors;

internal class GoogleCloudAccountConvertor : SimpleArrayObjectConvertor<ProxyAccount>
{
    protected override ProxyAccount CreateModelFrom(XmlDocument doc)
    {
        var model = new ProxyAccount();
        model.ParceXmlElement(doc.DocumentElement);

        var helper = new EncryptionDesHelper(true);
        model.Password = helper.Protect(model.Password);
        return model;
    }

    internal override void CreateSetValueModeifyModel(List<ProxyAccount> models)
    {
        var helper = new EncryptionDesHelper(false);
        foreach (var item in models)
        {
            item.Password = helper.Unprotect(item.Password);
        }
    }

    internal override void GetPropertyModeifyModel(ProxyAccount model)
    {
        var helper = new EncryptionDesHelper(true);
        model.Password = helper.Protect(model.Password);
    }
}
